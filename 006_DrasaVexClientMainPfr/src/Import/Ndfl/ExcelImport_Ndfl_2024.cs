/*
 * Reads income tax rows from the first sheet of an Excel file and loads them into a document,
 * either as per-person records plus summary cells (form Q4) or as summary cells only (form Q13).
 * PerformImport finds the first data row, then EnumeratePersonBlocks groups consecutive rows by
 * person. For Q4 each block becomes a RootRec with one SheetRec per rate and KBK. For every form,
 * the block's Q_ and S_ columns are summed into fS1Pages and fS2Pages. After the last block those
 * totals are written to the KPR cell storage and saved. The entry points must set fForm first, and
 * later steps rely on fRepYear and fFirstDataLineNum having been set earlier in the same run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.ExcelStuff;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using System.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.Events;
using DrasaVex.Enums;
#pragma warning disable CS0612 // Type or member is obsolete
#pragma warning disable SA1516 // Elements must be separated by blank line

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
    /// <summary>
    /// Task 41282 2022-02-18.
    /// </summary>
    internal class ExcelImport_Ndfl_2024 : ExcelImport_Ndfl_Base, IExcelImport_Ndfl
    {
        /// <summary>
        /// Subdocument type stamped on every RootRec built by PersonBlockToRecord.
        /// </summary>
        protected const PfrSubDocType cSubDocType = PfrSubDocType.Ndfl6Data2024;
        /// <summary>
        /// Column limit passed to XelImportingRows by both row scans; ReadRawLineTo reads columns 0
        /// to 57, which lie within it.
        /// </summary>
        protected const int cMaxColsCount = 60;
        /// <summary>
        /// Chooses the import path. It is set only by the two AskAndImport entry points, and
        /// ImportFileToDocument, HasPfrVolumes and PerformImport all branch on it.
        /// </summary>
        protected EnDocForm fForm;
        /// <summary>
        /// Assigned inside the using block in PerformImport; the XelDoc itself is disposed when
        /// that block ends.
        /// </summary>
        protected XelDoc fXDoc; // при старте импорта прописывается, в конце выгрузки обнуляется
        /// <summary>
        /// First sheet of the workbook, the only sheet read by FindFirstRowWithData and
        /// EnumeratePersonBlocks.
        /// </summary>
        protected XelSheet fXSheet;
        /// <summary>
        /// 1-based position of the first data row among the rows returned by XelImportingRows.
        /// EnumeratePersonBlocks skips earlier rows by counting the same enumeration in the same
        /// way.
        /// </summary>
        protected int fFirstDataLineNum;
        /// <summary>
        /// Running counter that numbers person records while the file has supplied no sheet
        /// numbers.
        /// </summary>
        protected int fSheetNum;
        /// <summary>
        /// Becomes true once any person block has a positive sheet number and then stays true,
        /// after which fSheetNum is no longer advanced.
        /// </summary>
        protected bool fWasSourceSheetNum;
        /// <summary>
        /// Reporting year of the target document; ReadRawLineTo uses it to turn a month column
        /// holding a full date into a month number.
        /// </summary>
        protected int fRepYear;

        /// <summary>
        /// S1 totals keyed by KBK. PersonBlock_ReadS1 fills them from every person block in the
        /// file, and PerformImport empties them at the start of each run.
        /// </summary>
        protected readonly Dictionary<string, TS1Page> fS1Pages = new Dictionary<string, TS1Page>();
        /// <summary>
        /// S2 totals keyed by rate and KBK joined with an underscore; PersonBlock_ReadS2 fills them
        /// in the same way across the whole file.
        /// </summary>
        protected readonly Dictionary<string, TS2Page> fS2Pages = new Dictionary<string, TS2Page>();

        /// <summary>
        /// Q4 also builds and saves a record per person in the PFR volumes, while Q13 writes only
        /// the summary cells.
        /// </summary>
        internal enum EnDocForm
        {
            None = 0,
            Q4 = 4,
            Q13 = 1,
        }

        /// <summary>
        /// Sets the form to Q4, asks for a file and runs the import under a progress window. It
        /// returns null when no file is chosen; otherwise it returns the ImportResult assigned
        /// inside the progress callback.
        /// </summary>
        public ImportResult AskAndImportFileToDocument_Q4(DocSlot aDoc, IWin32Window aOwner)
        {
            fForm = EnDocForm.Q4;
            string dFileName = AskFileForImportToDocument(aDoc, aOwner);
            if (Stuff.IsNullOrEmpty(dFileName))
            {
                return null;
            }

            ImportResult dImResult = null;
            ProgressManager.Execute(
               (aProgress) => { dImResult = ImportFileToDocument(aDoc, dFileName, aProgress); },
               "Загрузка Excel-файла в документ", null, true);
            return dImResult;
        }

        /// <summary>
        /// Same flow as the Q4 entry point but with form Q13, so no document context is loaded and
        /// no person records are saved.
        /// </summary>
        public ImportResult AskAndImportFileToDocument_Q13(DocSlot aDoc, IWin32Window aOwner)
        {
            fForm = EnDocForm.Q13;
            string dFileName = AskFileForImportToDocument(aDoc, aOwner);
            if (Stuff.IsNullOrEmpty(dFileName))
            {
                return null;
            }

            ImportResult dImResult = null;
            ProgressManager.Execute(
               (aProgress) => { dImResult = ImportFileToDocument(aDoc, dFileName, aProgress); },
               "Загрузка Excel-файла в документ", null, true);
            return dImResult;
        }

        /// <summary>
        /// Only form Q4 works with PFR volumes; PerformImport also locates volumes and populates
        /// the document only for Q4.
        /// </summary>
        protected override bool HasPfrVolumes() => fForm == EnDocForm.Q4;

        /// <summary>
        /// Stores the target document, file name, employer ID and reporting year in fields before
        /// PerformImport reads them, then builds a fresh result for this run.
        /// </summary>
        protected ImportResult ImportFileToDocument(DocSlot aDoc, string aFileName, IProgressBlock aProgress)
        {
            // Guarantees a progress block, so PerformImport can set its appearance and position
            // without a null check.
            ProgressManager.EnsureProgressPresent(ref aProgress);

            fDoc = aDoc;
            fFileName = aFileName;
            fEmployerID = fDoc.Stream.Sender.TaxpayerID;
            fRepYear = fDoc.Period.Year;

            // Q4 loads the document context and invalidates its cache before new data goes in. Q13
            // and None run with no context.
            switch (fForm)
            {
                case EnDocForm.Q13:
                    fDocContext = null;
                    break;
                case EnDocForm.Q4:
                    fDocContext = PfrDocContextProvider.GetDocContext(aDoc);
                    fDocContext.InvalidateCache();
                    break;
                default:
                    break;
            }

            // Every import gets a new result with one unit and one main file entry; errors raised
            // during PerformImport are recorded on these objects.
            fImResult = new ImportResult();
            fImUnit = fImResult.AddUnit();
            fImFile = fImUnit.AddFile(aFileName, EnImportedFileType.MainFile);
            PerformImport(aProgress);

            return fImResult;
        }

        /// <summary>
        /// Shows an open-file dialog filtered to .xlsx, with an all-files option, and returns the
        /// chosen path. Callers treat a null or empty path as cancelled.
        /// </summary>
        protected string AskFileForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
        {
            string dFilter = "Файлы Excel (*.xlsx)|*.xlsx|Все файлы|*";
            return OiDialogs.AskFileNameForOpening("Укажите загружаемый Excel-файл", dFilter, null, "ImportFolder", aOwner);
        }

        /// <summary>
        /// Runs the whole import and turns its known exception types into errors or an abort flag
        /// on the result instead of letting them escape. FinalizeImport runs in every case. A
        /// document reload is requested afterwards only if the run got past the checks for a sheet
        /// and a data row.
        /// </summary>
        protected virtual void PerformImport(IProgressBlock aProgress)
        {
            bool dNoFatalErrors = false;
            double dProgressPos = 0;
            // Progress moves in small fixed steps: 0.05 after preparation and another 0.05 after
            // the document is cleared or prepared.
            aProgress.SetAppearance(true, 1, 3);
            aProgress.StopEnabled = true;
            aProgress.Position = 0;
            aProgress.SubCaption = "Подготовка к загрузке";
            try
            {
                // For Q4 the volumes are located and the document populated before the KPR cells
                // are prepared and written.
                if (fForm == EnDocForm.Q4)
                {
                    FindRequiredVolumes();
                    PopulateDocumentIfNeed();
                }

                EnsureKprCellsCreated();

                aProgress.Position = 0.05;
                // The page dictionaries are fields, so they are emptied here to keep totals from
                // an earlier import out of this one.
                fS1Pages.Clear();
                fS2Pages.Clear();

                using (var dXDoc = OpenExcelFile(fFileName))
                {
                    fXDoc = dXDoc;
                    // Only the first sheet is imported; a workbook with no sheets stops the import
                    // with a critical error.
                    fXSheet = fXDoc.Sheets.FirstOrDefault();
                    if (fXSheet == null)
                    {
                        throw CriticalError("В Excel-файле не найдено ни одной вкладки. Импорт невозможен.");
                    }

                    // Scans at most the first 100 rows. A result of -1 means no row passed
                    // IsDataLine, which also ends the import before the document is touched.
                    fFirstDataLineNum = FindFirstRowWithData(100);
                    if (fFirstDataLineNum <= 0)
                    {
                        throw CriticalError("В Excel-файле на первой вкладке среди первых 100 строк не найдено данных для загрузки. Импорт невозможен.");
                    }

                    // Set before any change to the document. If a later step throws, the reload at
                    // the end still runs for a document that may already have been altered.
                    dNoFatalErrors = true;
                    fImUnit.NeedReload = true;

                    // Беру на себя создание документа, т.к. при импорте формы 4 на указанный в 000 год он не создавался
                    if (fImUnit.Doc == null)
                    {
                        // The unit may not have a document yet, for example with form Q4, so one
                        // is created before the link below.
                        fImUnit.CreateDocWithSubjects();
                    }

                    fImUnit.Doc.Doc = fDoc; // чтобы ImportResult.Attach корректно отработал!

                    // An appending import keeps the existing content and only prepares it;
                    // otherwise the document is cleared first.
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

                    dProgressPos += 0.05;
                    aProgress.Position = dProgressPos;

                    // One shared block instance is reused between iterations, so each block must
                    // be fully used within this loop body before the next one is requested.
                    foreach (var dBlock in EnumeratePersonBlocks(true))
                    {
                        switch (fForm)
                        {
                            case EnDocForm.Q4:
                                // Only Q4 turns a block into a person record. A null record, from
                                // a block with no lines, is not saved.
                                RootRec dNdflRec = PersonBlockToRecord(dBlock);
                                if (dNdflRec != null)
                                {
                                    SaveImportedSubdoc(PfrSubDocType.Ndfl6Data2024, dNdflRec, fMainVolumeID);
                                }
                                break;
                        }

                        // S1 and S2 totals are gathered from every block whatever the form.
                        PersonBlock_ReadS1(dBlock);
                        PersonBlock_ReadS2(dBlock);
                    } // foreach (var dBlock

                    // Cells are written only after all blocks are read, because each page sums
                    // lines from many persons.
                    WriteS1ToKprCells(fKprCells);
                    WriteS2ToKprCells(fKprCells);
                    SaveKprCells();
                } // using (var dXDoc

                // Cleared after the using block has disposed the workbook.
                fXDoc = null;
                // The unit is marked as imported only if no critical errors were recorded during
                // the run.
                fImUnit.IsImported = !fImUnit.HasCriticalErrors();
            }
            catch (ExchangeCriticalErrorException ex)
            {
                // A critical error goes to the unit, with the file name appended when one is
                // known; without a unit it goes to the overall result.
                if (fImUnit != null)
                {
                    if (fImFile != null && fImFile.FileName.NotNullOrEmpty())
                    {
                        fImUnit.CommonErrors.Add(ErrorLevel.Critical, ex.Message.EndWith(".") + " Файл: " + fImFile.FileName + ".");
                    }
                    else
                    {
                        fImUnit.CommonErrors.Add(ErrorLevel.Critical, ex.Message);
                    }
                }
                else
                {
                    fImResult.CommonErrors.Add(ErrorLevel.Critical, ex.Message);
                }
            }
            catch (ExchangeFatalErrorException ex)
            {
                // Fatal errors are always recorded on the overall result, not on the unit.
                fImResult.CommonErrors.Add(ErrorLevel.Fatal, ex.Message);
            }
            catch (ExchangeBreakCurrentDocException)
            {
                // Both break exceptions mark the result as aborted by the user and add no error
                // text.
                fImResult.AbortedByUser = true;
            }
            catch (ExchangeBreakAllDocsException)
            {
                fImResult.AbortedByUser = true;
            }
            catch (XmlException ex)
            {
                // XML format errors, with their line and position, and file read errors are both
                // recorded as critical through AddError.
                AddError(ErrorLevel.Critical, "Ошибка формата XML, строка " + ex.LineNumber + ", позиция " + ex.LinePosition + ": " + ex.Message);
            }
            catch (IOException ex)
            {
                AddError(ErrorLevel.Critical, "Ошибка при чтении файла: " + ex.Message.EndWith("."));
            }
            finally
            {
                // Runs after success and after every caught exception alike.
                FinalizeImport();
            }

            // The reload event is posted through InvokeInMainThread, because this code runs inside
            // the progress callback.
            if (dNoFatalErrors && fDoc != null && fDoc.ID.NotEmpty())
            {
                ProgressManager.InvokeInMainThread(() => DocumentReloadNeedEvent.PublishMe(fDoc.ID));
            }
        }

        /// <summary>
        /// Opens the workbook for import; PerformImport disposes it through its using block.
        /// </summary>
        protected XelDoc OpenExcelFile(string aFileName) => XelDoc.OpenForImport(aFileName);

        /// <summary>
        /// Copies the 58 columns of one row into aRec as strings by fixed position. Columns 9, 15
        /// and 24 are also read in date form. Column 15 is read both ways so the month can be taken
        /// as a plain number or as a date. Only M_Month is computed here; every other field keeps
        /// the cell text.
        /// </summary>
        protected void ReadRawLineTo(XelRow aRow, TRawLine aRec)
        {
            string dMonthStr = null;
            string dMonthStr_Str = null; // вариант, чтобы не перепутать, если дата сохранена как число
            var dRec = aRec;
            dRec.LineNum = aRow.LineNum;

            dRec.Emp_Imns = aRow.XValues(0);
            dRec.Emp_Kpp = aRow.XValues(1);
            dRec.Emp_Oktmo = aRow.XValues(2);

            dRec.P_SheetNum = aRow.XValues(3);
            dRec.P_Inn = aRow.XValues(4);
            dRec.P_Surname = aRow.XValues(5);
            dRec.P_Name = aRow.XValues(6);
            dRec.P_Patronymic = aRow.XValues(7);
            dRec.P_Status = aRow.XValues(8);
            dRec.P_BirthDate = aRow.XValues(9, aOptions: EnCellOptions.ForceDate);
            dRec.P_CitizenCode = aRow.XValues(10);
            dRec.P_PassportCode = aRow.XValues(11);
            dRec.P_SerNum = aRow.XValues(12);

            dRec.M_Rate = aRow.XValues(13);
            dRec.M_Kbk = aRow.XValues(14);
            dMonthStr = aRow.XValues(15);
            dMonthStr_Str = aRow.XValues(15, aOptions: EnCellOptions.ForceDate);
            dRec.M_IncomeCode = aRow.XValues(16);
            dRec.M_IncomeSum = aRow.XValues(17);
            dRec.M_DeductCode = aRow.XValues(18);
            dRec.M_DeductSum = aRow.XValues(19);
            dRec.Y_DeductCode = aRow.XValues(20);
            dRec.Y_DeductSum = aRow.XValues(21);
            dRec.Y_NotifCode = aRow.XValues(22);
            dRec.Y_NotifNum = aRow.XValues(23);
            dRec.Y_NotifDate = aRow.XValues(24, aOptions: EnCellOptions.ForceDate);
            dRec.Y_NotifImns = aRow.XValues(25);
            dRec.U_TotalIncome = aRow.XValues(26);
            dRec.U_TaxingIncome = aRow.XValues(27);
            dRec.U_CalcTax = aRow.XValues(28);
            dRec.U_AdvancePayment = aRow.XValues(29);
            dRec.U_ProfitTaxCredit = aRow.XValues(30);
            dRec.U_ForeignTax = aRow.XValues(31);
            dRec.U_TakenTax = aRow.XValues(32);
            dRec.U_OverTakenTax = aRow.XValues(33);
            dRec.U_NonTakenIncome = aRow.XValues(34);
            dRec.U_NonTakenTax = aRow.XValues(35);

            dRec.S_Rate = aRow.XValues(36);
            dRec.S_Kbk = aRow.XValues(37);
            dRec.S_IncomeSum = aRow.XValues(38);
            dRec.S_Income_Spec = aRow.XValues(39);
            dRec.S_Deducts = aRow.XValues(40);
            dRec.S_Base = aRow.XValues(41);
            dRec.S_CalcTax = aRow.XValues(42);
            dRec.S_CalcTax_Spec = aRow.XValues(43);
            dRec.S_AdvancedPayment = aRow.XValues(44);
            dRec.S_ProfitTaxCredit = aRow.XValues(45);
            dRec.S_ForeignTax = aRow.XValues(46);
            dRec.S_TakenTax = aRow.XValues(47);
            dRec.S_TakenPeriodNum = aRow.XValues(48);
            dRec.S_NonTakenTax = aRow.XValues(49);
            dRec.S_OverTakenTax = aRow.XValues(50);
            dRec.S_RetTax = aRow.XValues(51);
            dRec.S_RetPeriodNum = aRow.XValues(52);

            dRec.Q_Kbk = aRow.XValues(53);
            dRec.Q_TransferTax = aRow.XValues(54);
            dRec.Q_TransferPerNum = aRow.XValues(55);
            dRec.Q_RetTax = aRow.XValues(56);
            dRec.Q_RetPerNum = aRow.XValues(57);

            // ------------

            int dMonth = XelTools.XelStrToInt(dMonthStr, 0);
            DateTime? dMonthDate = XelTools.XelStrToDate(dMonthStr_Str);
            // A whole number from 1 to 12 is used as the month directly. Otherwise, a date within
            // one year of reporting year Y gives its own month if it falls in Y, 12 if it falls in
            // Y+1 and 1 if it falls in Y-1. For example, "7" gives "7", and a date in Y-1 gives
            // "1". A date further away leaves M_Month unchanged, and a cell that is neither a
            // month nor a date gives null.
            if (dMonth >= 1 && dMonth <= 12)
            {
                dRec.M_Month = dMonth.StableToString();
            }
            else if (dMonthDate.NotNullOrEmpty())
            {
                int dYear = dMonthDate.Value.Year;
                if (dYear >= fRepYear - 1 && dYear <= fRepYear + 1)
                {
                    if (dYear == fRepYear)
                    {
                        dRec.M_Month = dMonthDate.Value.Month.StableToString();
                    }
                    else
                    {
                        dRec.M_Month = dYear > fRepYear ? "12" : "1";
                    }
                }
            }
            else
            {
                dRec.M_Month = null;
            }
        }

        /// <summary>
        /// Counts rows from the same enumeration EnumeratePersonBlocks uses. It returns the 1-based
        /// count of the first row IsDataLine accepts, or -1 when none appears within aMaxLineNum
        /// rows or the sheet ends first.
        /// </summary>
        protected int FindFirstRowWithData(int aMaxLineNum)
        {
            int dLineNum = 0;

            // One TRawLine is reused for every scanned row, since only its INN and birth date
            // columns are checked here.
            var dRawLine = new TRawLine();
            foreach (var row in fXSheet.XelImportingRows(cMaxColsCount, true))
            {
                dLineNum++;
                if (dLineNum > aMaxLineNum)
                {
                    return -1;
                }

                ReadRawLineTo(row, dRawLine);
                if (IsDataLine(dRawLine))
                {
                    return dLineNum;
                }
            }

            return -1;
        }

        /// <summary>
        /// A row counts as data when its INN column holds exactly 12 digits or, when the INN is
        /// empty, its birth date column is a date in Russian format. A non-empty INN of any other
        /// form, for example 10 digits, rejects the row even if the birth date is valid.
        /// </summary>
        protected bool IsDataLine(TRawLine aRec)
        {
            string dS = aRec.P_Inn;
            if (dS.NotNullOrEmpty())
            {
                if (dS.IsDigitalString() && dS.XLength() == 12)
                {
                    return true;
                }
            }
            else
            {
                string dS2 = aRec.P_BirthDate;
                if (dS2.NotNullOrEmpty() && dS2.IsRusDate())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// One spreadsheet row held as raw cell text in the column order of ReadRawLineTo. Values
        /// are parsed only later, when records and page totals are built.
        /// </summary>
        internal class TRawLine
        {
            // Стр ФЛ
            public int LineNum; // НомерСтроки (считаем его формально надежным еще на этапе чтения строки)
            public string Emp_Imns; // ИНН НП (не используется)
            public string Emp_Kpp; // КПП НП (не используется)
            public string Emp_Oktmo; // ОКТМО НП (не используется)
            //
            public string P_SheetNum; // Порядковый номер строки в реестре сведений; uint
            public string P_Inn; // ИНН ФЛ; string
            public string P_Surname; // Фамилия исходная; string
            public string P_Name; // Имя исходное; string
            public string P_Patronymic; // Отчество исходное; строка
            public string P_Status; // Код статуса налогоплательщика; uint
            public string P_BirthDate; // Дата рождения физлица в формате ДД.ММ.ГГГГ
            public string P_CitizenCode; // Гражданство (код страны); строка
            public string P_PassportCode; // Код вида документа, удостоверяющего личность; uint
            public string P_SerNum; // Серия номер

            // Стр СтавИтог
            public string M_Rate; // --> Rec.Ставка
            public string M_Kbk; // --> Rec.КБК
            public string M_Month; // Месяц отчетного года, в котором получен доход. Имеет значения чисел от 1 до 12.
            public string M_IncomeCode; // Код вида дохода; uint
            public string M_IncomeSum; // Сумма дохода; decimal
            public string M_DeductCode; // Код вычета; uint
            public string M_DeductSum; // Сумма вычета; decimal
            public string Y_DeductCode; // Код вычета; uint
            public string Y_DeductSum; // Сумма вычета; decimal
            public string Y_NotifCode; // Код уведомления; uint
            public string Y_NotifNum; // Номер уведомления; string
            public string Y_NotifDate; // Дата уведомления; ДатаВремяСтрогий
            public string Y_NotifImns; // Код налогового органа, выдавшего уведомление. IMNSCode
            public string U_TotalIncome; // Общая сумма дохода с начала налогового периода; decimal
            public string U_TaxingIncome; // Налоговая база; decimal
            public string U_CalcTax; // Сумма исчисленного налога; decimal
            public string U_AdvancePayment; // Сумма фиксированных авансовых платежей; decimal
            public string U_ProfitTaxCredit; // Сумма уменьшения налога на сумму расходов на приобретение имущественных налоговых вычетов; decimal
            public string U_ForeignTax; // Сумма налога, исчисленного к уменьшению, с дохода, полученного в виде дивидендов; decimal
            public string U_TakenTax; // Сумма налога удержанная налоговым агентом; decimal
            public string U_OverTakenTax; // Сумма излишне удержанного налога; decimal
            public string U_NonTakenIncome; // Сумма дохода, с которого не удержан налог; decimal
            public string U_NonTakenTax; // Сумма налога, не удержанная налоговым агентом; decimal

            // Стр КБКИтог
            public string S_Rate; // --> Rec.Ставка (тэг-строка)
            public string S_Kbk; // --> Rec.КБК (тэг-строка)
            public string S_IncomeSum; // сумма общДохода
            public string S_Income_Spec; // сумма спец общДохода
            public string S_Deducts; // вычеты
            public string S_Base; // налоговая база
            public string S_CalcTax; // сумма исчисленного налога
            public string S_CalcTax_Spec; // сумма исчисленного налога по спец. ставкам (3НДФЛ)
            public string S_AdvancedPayment; // фиксированный платеж
            public string S_ProfitTaxCredit; // налоговые вычеты
            public string S_ForeignTax; // нал иностранца
            public string S_TakenTax; // сумма удержанного налога
            public string S_TakenPeriodNum; // отчетный период участвующий в удержании удержанного
            public string S_NonTakenTax; // сумма не удержанного налога
            public string S_OverTakenTax; // сумма излишне удержанного налога
            public string S_RetTax; // сумма возвращенного налога
            public string S_RetPeriodNum; // отчетный период участвующий в возврат излишне удержанного

            public string Q_Kbk; // --> Rec.КБКTrans
            public string Q_TransferTax; // зачтено
            public string Q_TransferPerNum; // период учета
            public string Q_RetTax; // возвращено
            public string Q_RetPerNum; // период учета

            // -----------------------------------------------

            public bool IsPersonEmpty()
            {
                // True when all nine person columns, from INN to series and number, are empty. The
                // sheet number is not checked, so a row filled only there still counts as
                // person-empty and joins the current block.
                if (P_Inn.NotNullOrEmpty())
                {
                    return false;
                }

                if (P_Surname.NotNullOrEmpty())
                {
                    return false;
                }

                if (P_Name.NotNullOrEmpty())
                {
                    return false;
                }

                if (P_Patronymic.NotNullOrEmpty())
                {
                    return false;
                }

                if (P_Status.NotNullOrEmpty())
                {
                    return false;
                }

                if (P_BirthDate.NotNullOrEmpty())
                {
                    return false;
                }

                if (P_CitizenCode.NotNullOrEmpty())
                {
                    return false;
                }

                if (P_PassportCode.NotNullOrEmpty())
                {
                    return false;
                }

                if (P_SerNum.NotNullOrEmpty())
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Compares the same nine person columns by exact string equality, so any difference in
            /// case or spacing starts a new person. The sheet number is not compared, and a null
            /// argument gives false.
            /// </summary>
            public bool IsPersonEqualTo(TRawLine aRec)
            {
                if (aRec == null)
                {
                    return false;
                }

                if (P_Inn != aRec.P_Inn)
                {
                    return false;
                }

                if (P_Surname != aRec.P_Surname)
                {
                    return false;
                }

                if (P_Name != aRec.P_Name)
                {
                    return false;
                }

                if (P_Patronymic != aRec.P_Patronymic)
                {
                    return false;
                }

                if (P_Status != aRec.P_Status)
                {
                    return false;
                }

                if (P_BirthDate != aRec.P_BirthDate)
                {
                    return false;
                }

                if (P_CitizenCode != aRec.P_CitizenCode)
                {
                    return false;
                }

                if (P_PassportCode != aRec.P_PassportCode)
                {
                    return false;
                }

                if (P_SerNum != aRec.P_SerNum)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes every column as a fixed 10-character field followed by a bar, in field order,
            /// and then ends the line.
            /// </summary>
            internal void Dump(StringBuilder aLog)
            {
                AppendFieldToLog(aLog, Emp_Imns);
                AppendFieldToLog(aLog, Emp_Kpp);
                AppendFieldToLog(aLog, Emp_Oktmo);

                AppendFieldToLog(aLog, P_SheetNum);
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
                AppendFieldToLog(aLog, M_IncomeCode);
                AppendFieldToLog(aLog, M_IncomeSum);
                AppendFieldToLog(aLog, M_DeductCode);
                AppendFieldToLog(aLog, M_DeductSum);
                AppendFieldToLog(aLog, Y_DeductCode);
                AppendFieldToLog(aLog, Y_DeductSum);
                AppendFieldToLog(aLog, Y_NotifCode);
                AppendFieldToLog(aLog, Y_NotifNum);
                AppendFieldToLog(aLog, Y_NotifDate);
                AppendFieldToLog(aLog, Y_NotifImns);
                AppendFieldToLog(aLog, U_TotalIncome);
                AppendFieldToLog(aLog, U_TaxingIncome);
                AppendFieldToLog(aLog, U_CalcTax);
                AppendFieldToLog(aLog, U_AdvancePayment);
                AppendFieldToLog(aLog, U_ProfitTaxCredit);
                AppendFieldToLog(aLog, U_ForeignTax);
                AppendFieldToLog(aLog, U_TakenTax);
                AppendFieldToLog(aLog, U_OverTakenTax);
                AppendFieldToLog(aLog, U_NonTakenIncome);
                AppendFieldToLog(aLog, U_NonTakenTax);

                AppendFieldToLog(aLog, S_Rate);
                AppendFieldToLog(aLog, S_Kbk);
                AppendFieldToLog(aLog, S_IncomeSum);
                AppendFieldToLog(aLog, S_Income_Spec);
                AppendFieldToLog(aLog, S_Deducts);
                AppendFieldToLog(aLog, S_Base);
                AppendFieldToLog(aLog, S_CalcTax);
                AppendFieldToLog(aLog, S_CalcTax_Spec);
                AppendFieldToLog(aLog, S_AdvancedPayment);
                AppendFieldToLog(aLog, S_ProfitTaxCredit);
                AppendFieldToLog(aLog, S_ForeignTax);
                AppendFieldToLog(aLog, S_TakenTax);
                AppendFieldToLog(aLog, S_TakenPeriodNum);
                AppendFieldToLog(aLog, S_NonTakenTax);
                AppendFieldToLog(aLog, S_OverTakenTax);
                AppendFieldToLog(aLog, S_RetTax);
                AppendFieldToLog(aLog, S_RetPeriodNum);

                AppendFieldToLog(aLog, Q_Kbk);
                AppendFieldToLog(aLog, Q_TransferTax);
                AppendFieldToLog(aLog, Q_TransferPerNum);
                AppendFieldToLog(aLog, Q_RetTax);
                AppendFieldToLog(aLog, Q_RetPerNum);

                aLog.AppendLine();
            }
        }

        /// <summary>
        /// Consecutive rows that belong to one person, in sheet order.
        /// </summary>
        internal class TRawPersonBlock
        {
            public readonly List<TRawLine> Lines = new List<TRawLine>();

            /// <summary>
            /// The first row added since the last Clear; PersonBlockToRecord takes the person's
            /// identity only from this row.
            /// </summary>
            public TRawLine First;

            public void Clear()
            {
                Lines.Clear();
                First = null;
            }

            public void Add(TRawLine aItem)
            {
                Lines.Add(aItem);
                if (First == null)
                {
                    First = aItem;
                }
            }

            /// <summary>
            /// Writes each line of the block and then a separator line.
            /// </summary>
            internal void Dump(StringBuilder aLog)
            {
                foreach (var dLine in Lines)
                {
                    dLine.Dump(aLog);
                }

                aLog.AppendLine("----");
            }
        }

        /// <summary>
        /// Yields runs of consecutive rows for one person, starting at fFirstDataLineNum and
        /// skipping empty rows. A row starts a new block when its person columns are filled and
        /// differ from the first row of the current block. Rows with empty person columns stay in
        /// the current block, and such rows before the first person are dropped. For example, rows
        /// A, blank-person, A, B give the blocks {A, blank-person, A} and {B}. With aUseOneInstance
        /// the same object is cleared and refilled, so the caller must finish with each block
        /// before asking for the next.
        /// </summary>
        protected IEnumerable<TRawPersonBlock> EnumeratePersonBlocks(bool aUseOneInstance)
        {
            TRawPersonBlock dBlock = null;
            int dLineNum = 0;
            TRawLine dFirst = null;

            if (aUseOneInstance)
            {
                dBlock = new TRawPersonBlock();
            }

            bool dNeedToYield = false;
            foreach (var row in fXSheet.XelImportingRows(cMaxColsCount, true))
            {
                dLineNum++;
                // Every enumerated row is counted, empty ones included, so the count matches the
                // one FindFirstRowWithData used.
                if (dLineNum < fFirstDataLineNum) continue;
                if (row.IsEmpty()) continue;

                var dRawRec = new TRawLine();
                ReadRawLineTo(row, dRawRec);
                if (dFirst == null && dRawRec.IsPersonEmpty())
                {
                    continue;
                }

                var dNeedNeWBlock = false;
                if (dFirst == null)
                {
                    dNeedNeWBlock = true;
                }
                else if (!dRawRec.IsPersonEmpty() && !dRawRec.IsPersonEqualTo(dFirst))
                {
                    dNeedNeWBlock = true;
                }

                if (dNeedNeWBlock)
                {
                    // The previous block is yielded only when a new person begins, so it is
                    // complete when the caller receives it.
                    if (dNeedToYield)
                    {
                        yield return dBlock;
                        dNeedToYield = false;
                    }

                    if (!aUseOneInstance)
                    {
                        dBlock = new TRawPersonBlock();
                    }
                    else
                    {
                        dBlock.Clear();
                    }

                    dFirst = dRawRec;
                }

                dBlock.Add(dRawRec);
                dNeedToYield = true;
            }

            // Emits the last block, which no following person closed.
            if (dNeedToYield)
            {
                yield return dBlock;
                dNeedToYield = false;
            }
        }

        /// <summary>
        /// Builds a person record from the first line of the block and its sheets from all lines.
        /// Property-change events stay suspended until the record is complete.
        /// </summary>
        protected RootRec PersonBlockToRecord(TRawPersonBlock aBlock)
        {
            var dRec = new RootRec();
            dRec.SuspendPropertyChangedEvents();
            dRec.Doc = fDoc;
            dRec.SubDocType = cSubDocType;
            dRec.SubDocID = 0;
            var dFirst = aBlock.First;
            if (dFirst == null)
            {
                return null;
            }

            dRec.Inn = dFirst.P_Inn;
            dRec.Surname = dFirst.P_Surname;
            dRec.Name = dFirst.P_Name;
            dRec.Patronymic = dFirst.P_Patronymic;
            // Status codes 1 to 9 map to resident statuses, with 0 and 6 both giving Patent. A
            // missing or other code leaves ResidentStatus untouched.
            switch (dFirst.P_Status.StableToInt(-1))
            {
                case 1: dRec.ResidentStatus = PfrResidentStatus.Resident; break;
                case 2: dRec.ResidentStatus = PfrResidentStatus.NonResident; break;
                case 3: dRec.ResidentStatus = PfrResidentStatus.NRSpecialist; break;
                case 4: dRec.ResidentStatus = PfrResidentStatus.NRAssistant; break;
                case 5: dRec.ResidentStatus = PfrResidentStatus.NRRefugee; break;
                case 6: dRec.ResidentStatus = PfrResidentStatus.Patent; break;
                case 7: dRec.ResidentStatus = PfrResidentStatus.ResSpecialist; break;
                case 8: dRec.ResidentStatus = PfrResidentStatus.Remote; break;
                case 9: dRec.ResidentStatus = PfrResidentStatus.NREaes; break;
                case 0: dRec.ResidentStatus = PfrResidentStatus.Patent; break;
            }

            dRec.BirthDate = dFirst.P_BirthDate.StableToDate();
            if (dFirst.P_CitizenCode.NotNullOrEmpty())
            {
                // Citizenship and document type codes go through an integer and ToNumCode before
                // the dictionary lookup; a code that is not found leaves the field unset.
                CountryDictItem dCountry = CountriesDict.RecognizeCountry(dFirst.P_CitizenCode.StableToInt(0).ToNumCode(3));
                if (dCountry != null)
                {
                    dRec.CitizenshipID = dCountry.Id;
                }
            }

            if (dFirst.P_PassportCode.NotNullOrEmpty())
            {
                CertificateTypeInfo dTi = PassportTypesDict.GetByCode(dFirst.P_PassportCode.StableToInt(0).ToNumCode(2));
                if (dTi != null)
                {
                    dRec.PassportCertType = dTi.Id;
                }
            }

            // A missing or unrecognised document type falls back to the other-documents type, so
            // PassportCertType is never left empty.
            if (dRec.PassportCertType.IsNullOrEmpty())
            {
                dRec.PassportCertType = PassportTypesDict.OtherDocsPassportTypeId;
            }

            string dSeries, dNum;
            string dFromExcel = dFirst.P_SerNum;
            // When the text splits into two tokens at a space, both parts are trimmed and stored
            // as series and number.
            if (dFromExcel.SplitTwoTokens(' ', out dSeries, out dNum, true))
            {
                dRec.PassportSeries = dSeries.XTrim();
                dRec.PassportNumber = dNum.XTrim();
            }
            else
            {
                // Серия не отделена пробелом или строка дурацкая - поместим в номер
                dRec.PassportSeries = "";
                // Text that cannot be split is kept whole, untrimmed, as the number.
                dRec.PassportNumber = dFromExcel;
            }

            // Records are numbered 1, 2, 3 from fSheetNum until any block supplies a positive
            // sheet number. From then on, the value read from the file is used for that block and
            // every later one. For example, if the first two blocks have no number they get 1 and
            // 2; if the third has 7, it and all later blocks take their numbers from the file.
            int? dSheetNum = dFirst.P_SheetNum.XelStrToNuInt();
            if (dSheetNum.Denull() > 0)
            {
                fWasSourceSheetNum = true;
            }

            if (!fWasSourceSheetNum)
            {
                fSheetNum++;
                dSheetNum = fSheetNum;
            }

            dRec.SheetNum = dSheetNum;

            // Every imported record is marked as a source record.
            dRec.CorrType = PfrCorrType.Source;
            PersonBlockToRecord_ReadSheets(aBlock, dRec);
            dRec.ResumePropertyChangedEvents(true);

            return dRec;
        }

        /// <summary>
        /// Groups the block's lines into sheets keyed by rate and KBK. Lines with a rate of zero or
        /// below are skipped. New sheets have automatic tax calculation and taken-equals-calculated
        /// turned off, and their incomes stay in update mode until the final loop ends updates,
        /// commits caches and resumes events.
        /// </summary>
        protected void PersonBlockToRecord_ReadSheets(TRawPersonBlock aBlock, RootRec aRec)
        {
            var dSheets = new Dictionary<string, SheetRec>();

            foreach (var dLine in aBlock.Lines)
            {
                decimal dSheetRate = dLine.M_Rate.XelStrToDecimal(0);
                if (dSheetRate <= 0) continue;
                string dSheetKbk = dLine.M_Kbk;

                string dSheetKey = dSheetRate.StableToString() + "_" + dSheetKbk;
                SheetRec dSheet = dSheets.GetValueDef(dSheetKey);
                if (dSheet == null)
                {
                    dSheet = new SheetRec();
                    dSheet.SuspendPropertyChangedEvents();
                    dSheet.AutoCalcTax = false;
                    dSheet.TakenTaxSameAsCalc = false;
                    dSheet.Rate = dSheetRate;
                    dSheet.Kbk = dSheetKbk;
                    dSheet.StructuredIncomes.BeginUpdate();
                    aRec.Sheets.Add(dSheet);
                    dSheets.Add(dSheetKey, dSheet);
                }

                // Строка и строка Итоги статьи
                int dMonth = dLine.M_Month.XelStrToInt(0);
                // Incomes, deductions, notices and summary amounts come only from lines with a
                // month from 1 to 12 and a non-zero income code. Other lines still create the
                // sheet but add nothing to it.
                if (dMonth >= 1 && dMonth <= 12)
                {
                    int dAmountedIncomeCode = dLine.M_IncomeCode.XelStrToInt(0);
                    if (dAmountedIncomeCode != 0)
                    {
                        decimal dAmountedIncomeSum = dLine.M_IncomeSum.XelStrToDecimal(2);
                        int dAmountedDeductCode = dLine.M_DeductCode.XelStrToInt(0);
                        decimal dAmountedDeductSum = dLine.M_DeductSum.XelStrToDecimal(2);

                        // Get or create income and deducts
                        // код вычета у строки может быть только один!
                        // если нет вычета, то всегда создаем новый доход
                        var dInNeedToCreateIncome = true;
                        // A line with a deduct code is merged into an existing income of the same
                        // month and code, and only its deduct is added, not its income sum. A line
                        // without a deduct code, or with no matching income, gets a new income.
                        // For example, two lines for month 3 with one income code and deduct codes
                        // A and B give one income with two deducts. Two such lines without deduct
                        // codes give two incomes.
                        if (dAmountedDeductCode != 0)
                        {
                            var dIncomeRec = dSheet.StructuredIncomes.FindIncome(dMonth, dAmountedIncomeCode);
                            if (dIncomeRec != null)
                            {
                                dInNeedToCreateIncome = false;
                                dIncomeRec.AddDeduct(dAmountedDeductCode, dAmountedDeductSum);
                            }
                        }
                        if (dInNeedToCreateIncome)
                        {
                            var dIncomeRec = dSheet.StructuredIncomes.AddIncome(dMonth);
                            dIncomeRec.ID = dAmountedIncomeCode;
                            dIncomeRec.Sum = dAmountedIncomeSum;
                            // Добавляем вычет - если есть
                            if (dAmountedDeductCode != 0)
                            {
                                dIncomeRec.AddDeduct(dAmountedDeductCode, dAmountedDeductSum);
                            }
                        }

                        // Ycode
                        int dDeductCode = dLine.Y_DeductCode.XelStrToInt(0);
                        // A yearly deduct is added only when both its code and its sum are
                        // non-zero.
                        decimal dDeductSum = dLine.Y_DeductSum.XelStrToDecimal(2);
                        if (dDeductCode != 0 && dDeductSum != 0)
                        {
                            dSheet.YDeducts.Add(new YDeductRec { DeductID = dDeductCode, Sum =  dDeductSum });
                        }

                        // A notice is added when any of its four columns is filled. Codes 1, 2 and
                        // 3 map to notice types; any other value gives None.
                        if (
                            dLine.Y_NotifCode.NotNullOrEmpty() ||
                            dLine.Y_NotifDate.NotNullOrEmpty() ||
                            dLine.Y_NotifNum.NotNullOrEmpty() ||
                            dLine.Y_NotifImns.NotNullOrEmpty())
                        {
                            EnNdflNotifType dNotifType = EnNdflNotifType.None;
                            switch (dLine.Y_NotifCode.Denull())
                            {
                                case "1": dNotifType = EnNdflNotifType.PropertyNotif; break;
                                case "2": dNotifType = EnNdflNotifType.SocialNotif; break;
                                case "3": dNotifType = EnNdflNotifType.AdvancesNotif; break;
                            }

                            DateTime? dNotifDate = dLine.Y_NotifDate.XelStrToDate();
                            dSheet.Notifs.Add(new NotifRec
                            {
                                DocType = dNotifType,
                                Number = dLine.Y_NotifNum,
                                IssueDate = dNotifDate,
                                ImnsNum = dLine.Y_NotifImns,
                            });
                        }

                        // Добавляемые итоговые сведения о статье
                        dSheet.TaxingIncome += dLine.U_TaxingIncome.XelStrToDecimal(2);
                        // Summary amounts are added line by line, so a person with several lines
                        // under one rate and KBK gets their sum on that sheet.
                        dSheet.CalculTax += dLine.U_CalcTax.XelStrToDecimal(0);
                        dSheet.AdvancePayment += dLine.U_AdvancePayment.XelStrToDecimal(0);
                        dSheet.ProfitTaxCredit += dLine.U_ProfitTaxCredit.XelStrToDecimal(0);
                        dSheet.ForeignTax += dLine.U_ForeignTax.XelStrToDecimal(0);
                        dSheet.TakenTax += dLine.U_TakenTax.XelStrToDecimal(0);
                        dSheet.OvertakenTax += dLine.U_OverTakenTax.XelStrToDecimal(0);
                        dSheet.NonTakenIncome += dLine.U_NonTakenIncome.XelStrToDecimal(0);
                        dSheet.NonTakenTax += dLine.U_NonTakenTax.XelStrToDecimal(0);
                    }
                }
            }

            // Every sheet of the new record was created above, so each one has its BeginUpdate and
            // suspended events closed here.
            foreach (var dSheet in aRec.Sheets)
            {
                dSheet.StructuredIncomes.EndUpdate();
                dSheet.CommitCaches();
                dSheet.ResumePropertyChangedEvents(true);
            }
        }

        /// <summary>
        /// Adds the block's Q columns into fS1Pages by KBK. A line is skipped when its KBK is
        /// empty, or when both sums parse to null and both period numbers are zero.
        /// </summary>
        protected void PersonBlock_ReadS1(TRawPersonBlock aBlock)
        {
            foreach (var dLine in aBlock.Lines)
            {
                string dKbk = dLine.Q_Kbk;
                if (dKbk.IsNullOrEmpty()) continue;

                decimal? dZach = dLine.Q_TransferTax.XelStrToNuDecimal();
                int dZachPer = dLine.Q_TransferPerNum.XelStrToInt(0);

                decimal? dVozvr = dLine.Q_RetTax.XelStrToNuDecimal();
                int dVozvrPer = dLine.Q_RetPerNum.XelStrToInt(0);

                if (dZach == null && dZachPer == 0 && dVozvr == null && dVozvrPer == 0) continue;

                string dKey = dKbk.Denull();
                TS1Page dPage = fS1Pages.GetValueDef(dKey);
                if (dPage == null)
                {
                    dPage = new TS1Page();
                    dPage.Kbk = dKbk;
                    fS1Pages.Add(dKey, dPage);
                }

                // A sum is added only with a non-zero period number. AddTakenTax and AddRetTax
                // then accept only periods 1 to 6.
                if (dZachPer != 0)
                {
                    dPage.AddTakenTax(dZachPer, dZach);
                }

                if (dVozvrPer != 0)
                {
                    dPage.AddRetTax(dVozvrPer, dVozvr);
                }
            }
        }

        /// <summary>
        /// S1 totals for one KBK: an amount for each period from 1 to 6 and an overall total, kept
        /// separately for taken and for returned tax.
        /// </summary>
        internal class TS1Page
        {
            public string Kbk;
            public decimal? TakenTax;
            public decimal? TakenTax1;
            public decimal? TakenTax2;
            public decimal? TakenTax3;
            public decimal? TakenTax4;
            public decimal? TakenTax5;
            public decimal? TakenTax6;

            public decimal? RetTax;
            public decimal? RetTax1;
            public decimal? RetTax2;
            public decimal? RetTax3;
            public decimal? RetTax4;
            public decimal? RetTax5;
            public decimal? RetTax6;
            /// <summary>
            /// Adds aSum to the slot for periods 1 to 6 and then to the total. Any other period
            /// returns early, so the total only holds sums that also went into a slot. For example,
            /// 100 for period 2 raises both TakenTax2 and TakenTax by 100, while period 7 changes
            /// nothing.
            /// </summary>
            public void AddTakenTax(int aGroupIndex, decimal? aSum)
            {
                switch (aGroupIndex)
                {
                    case 1: CellMath.IncreaseBy(ref TakenTax1, aSum, -1000); break;
                    case 2: CellMath.IncreaseBy(ref TakenTax2, aSum, -1000); break;
                    case 3: CellMath.IncreaseBy(ref TakenTax3, aSum, -1000); break;
                    case 4: CellMath.IncreaseBy(ref TakenTax4, aSum, -1000); break;
                    case 5: CellMath.IncreaseBy(ref TakenTax5, aSum, -1000); break;
                    case 6: CellMath.IncreaseBy(ref TakenTax6, aSum, -1000); break;
                    default: return;
                }

                CellMath.IncreaseBy(ref TakenTax, aSum, -1000);
            }

            /// <summary>
            /// Same period rule as AddTakenTax, applied to returned tax.
            /// </summary>
            public void AddRetTax(int aGroupIndex, decimal? aSum)
            {
                switch (aGroupIndex)
                {
                    case 1: CellMath.IncreaseBy(ref RetTax1, aSum, -1000); break;
                    case 2: CellMath.IncreaseBy(ref RetTax2, aSum, -1000); break;
                    case 3: CellMath.IncreaseBy(ref RetTax3, aSum, -1000); break;
                    case 4: CellMath.IncreaseBy(ref RetTax4, aSum, -1000); break;
                    case 5: CellMath.IncreaseBy(ref RetTax5, aSum, -1000); break;
                    case 6: CellMath.IncreaseBy(ref RetTax6, aSum, -1000); break;
                    default: return;
                }

                CellMath.IncreaseBy(ref RetTax, aSum, -1000);
            }
        }

        /// <summary>
        /// Writes one row per KBK in KBK order into the S1 cells, with row index dY counting from
        /// 0.
        /// </summary>
        protected void WriteS1ToKprCells(IKprCellsStorage aCells)
        {
            List<TS1Page> dPageRecs = fS1Pages.Values.OrderBy(x => x.Kbk.Denull()).ToList();
            int dY = -1;
            foreach (var dRec in dPageRecs)
            {
                dY++;
                aCells.SetValue("01nn00200004", dRec.Kbk, dY, 0);

                aCells.SetValue("01nn00300004", dRec.TakenTax, dY, 0);
                aCells.SetValue("01nn01700004", dRec.TakenTax1, dY, 0);
                aCells.SetValue("01nn01800004", dRec.TakenTax2, dY, 0);
                aCells.SetValue("01nn01900004", dRec.TakenTax3, dY, 0);
                aCells.SetValue("01nn02000004", dRec.TakenTax4, dY, 0);
                aCells.SetValue("01nn02200004", dRec.TakenTax5, dY, 0);
                aCells.SetValue("01nn02300004", dRec.TakenTax6, dY, 0);

                aCells.SetValue("01nn00800004", dRec.RetTax, dY, 0);
                aCells.SetValue("01nn00900004", dRec.RetTax1, dY, 0);
                aCells.SetValue("01nn01000004", dRec.RetTax2, dY, 0);
                aCells.SetValue("01nn01200004", dRec.RetTax3, dY, 0);
                aCells.SetValue("01nn01300004", dRec.RetTax4, dY, 0);
                aCells.SetValue("01nn02400004", dRec.RetTax5, dY, 0);
                aCells.SetValue("01nn02500004", dRec.RetTax6, dY, 0);
            }
        }

        /// <summary>
        /// S2 totals for one rate and KBK pair: amounts summed over every line with that pair,
        /// taken and returned tax per period, and counts of persons and of persons with special
        /// income.
        /// </summary>
        internal class TS2Page
        {
            public decimal Rate;
            public string Kbk;
            public int? PersonsCount;
            public int? SpecsCount;
            public decimal? IncomeSum;
            public decimal? Income_Specs;
            public decimal? DeductsSum;
            public decimal? Base;
            public decimal? CalcTax;
            public decimal? CalcTax_Specs;
            public decimal? AdvancedTax;
            public decimal? ProfitTaxCredit;
            public decimal? ForeignTax;
            public decimal? TakenTax;
            public decimal? TakenTax1;
            public decimal? TakenTax2;
            public decimal? TakenTax3;
            public decimal? TakenTax4;
            public decimal? TakenTax5;
            public decimal? TakenTax6;
            public decimal? NonTakenTax;
            public decimal? OverTakenTax;
            public decimal? RetTax;
            public decimal? RetTax1;
            public decimal? RetTax2;
            public decimal? RetTax3;
            public decimal? RetTax4;
            public decimal? RetTax5;
            public decimal? RetTax6;

            /// <summary>
            /// Adds aSum to the slot for periods 1 to 6 and to the total; other periods change
            /// nothing.
            /// </summary>
            public void AddTakenTax(int aGroupIndex, decimal? aSum)
            {
                switch (aGroupIndex)
                {
                    case 1: CellMath.IncreaseBy(ref TakenTax1, aSum, -1000); break;
                    case 2: CellMath.IncreaseBy(ref TakenTax2, aSum, -1000); break;
                    case 3: CellMath.IncreaseBy(ref TakenTax3, aSum, -1000); break;
                    case 4: CellMath.IncreaseBy(ref TakenTax4, aSum, -1000); break;
                    case 5: CellMath.IncreaseBy(ref TakenTax5, aSum, -1000); break;
                    case 6: CellMath.IncreaseBy(ref TakenTax6, aSum, -1000); break;
                    default: return;
                }

                CellMath.IncreaseBy(ref TakenTax, aSum, -1000);
            }

            /// <summary>
            /// Same period rule as AddTakenTax, applied to returned tax.
            /// </summary>
            public void AddRetTax(int aGroupIndex, decimal? aSum)
            {
                switch (aGroupIndex)
                {
                    case 1: CellMath.IncreaseBy(ref RetTax1, aSum, -1000); break;
                    case 2: CellMath.IncreaseBy(ref RetTax2, aSum, -1000); break;
                    case 3: CellMath.IncreaseBy(ref RetTax3, aSum, -1000); break;
                    case 4: CellMath.IncreaseBy(ref RetTax4, aSum, -1000); break;
                    case 5: CellMath.IncreaseBy(ref RetTax5, aSum, -1000); break;
                    case 6: CellMath.IncreaseBy(ref RetTax6, aSum, -1000); break;
                    default: return;
                }

                CellMath.IncreaseBy(ref RetTax, aSum, -1000);
            }
        }

        /// <summary>
        /// Adds the block's S columns into fS2Pages by rate and KBK. Lines with a rate of zero or
        /// below, or with an empty KBK, are skipped.
        /// </summary>
        protected void PersonBlock_ReadS2(TRawPersonBlock aBlock)
        {
            // The sets live for one block only, so each person adds at most one to PersonsCount
            // and one to SpecsCount for each page, however many lines they have there.
            var dPersons = new HashSet<string>();
            var dSpecs = new HashSet<string>();
            foreach (var dLine in aBlock.Lines)
            {
                decimal dRate = dLine.S_Rate.XelStrToDecimal(0);
                if (dRate <= 0) continue;
                string dKbk = dLine.S_Kbk;
                if (dKbk.IsNullOrEmpty()) continue;

                string dKey = dRate.StableToString() + "_" + dKbk;
                TS2Page dPage = fS2Pages.GetValueDef(dKey);
                if (dPage == null)
                {
                    dPage = new TS2Page();
                    dPage.Rate = dRate;
                    dPage.Kbk = dKbk;
                    fS2Pages.Add(dKey, dPage);
                }

                CellMath.IncreaseBy(ref dPage.IncomeSum, dLine.S_IncomeSum.XelStrToNuDecimal(2), -1000);
                CellMath.IncreaseBy(ref dPage.Income_Specs, dLine.S_Income_Spec.XelStrToDecimal(2), -1000);
                CellMath.IncreaseBy(ref dPage.DeductsSum, dLine.S_Deducts.XelStrToDecimal(2), -1000);
                CellMath.IncreaseBy(ref dPage.Base, dLine.S_Base.XelStrToDecimal(2), -1000);
                CellMath.IncreaseBy(ref dPage.CalcTax, dLine.S_CalcTax.XelStrToDecimal(0), -1000);
                CellMath.IncreaseBy(ref dPage.CalcTax_Specs, dLine.S_CalcTax_Spec.XelStrToDecimal(0), -1000);
                CellMath.IncreaseBy(ref dPage.AdvancedTax, dLine.S_AdvancedPayment.XelStrToDecimal(0), -1000);
                CellMath.IncreaseBy(ref dPage.ProfitTaxCredit, dLine.S_ProfitTaxCredit.XelStrToDecimal(0), -1000);
                CellMath.IncreaseBy(ref dPage.ForeignTax, dLine.S_ForeignTax.XelStrToDecimal(0), -1000);

                CellMath.IncreaseBy(ref dPage.NonTakenTax, dLine.S_NonTakenTax.XelStrToDecimal(0), -1000);
                CellMath.IncreaseBy(ref dPage.OverTakenTax, dLine.S_OverTakenTax.XelStrToDecimal(0), -1000);

                int dPer = 0;

                // Taken and returned tax are added only with a non-zero period number, and
                // AddTakenTax and AddRetTax accept only periods 1 to 6.
                dPer = dLine.S_TakenPeriodNum.XelStrToInt(0);
                if (dPer != 0)
                {
                    dPage.AddTakenTax(dPer, dLine.S_TakenTax.XelStrToNuDecimal(0));
                }

                dPer = dLine.S_RetPeriodNum.XelStrToInt(0);
                if (dPer != 0)
                {
                    dPage.AddRetTax(dPer, dLine.S_RetTax.XelStrToNuDecimal(0));
                }

                if (dPersons.Add(dKey))
                {
                    // PersonsCount starts as null and becomes 1 with the first person on the page.
                    dPage.PersonsCount = (dPage.PersonsCount ?? 0) + 1;
                }

                // A person counts toward SpecsCount for a page once any of their lines there has a
                // special income above zero.
                if (dLine.S_Income_Spec.XelStrToDecimal(2) > 0 && dSpecs.Add(dKey))
                {
                    dPage.SpecsCount = (dPage.SpecsCount ?? 0) + 1;
                }
            }
        }

        /// <summary>
        /// Writes one row per page into the S2 cells, ordered by rate and then KBK, with row index
        /// dY counting from 0.
        /// </summary>
        protected void WriteS2ToKprCells(IKprCellsStorage aCells)
        {
            List<TS2Page> dPageRecs = fS2Pages.Values.OrderBy(x => x.Rate).ThenBy(x => x.Kbk.Denull()).ToList();
            int dY = -1;
            foreach (var dRec in dPageRecs)
            {
                dY++;
                aCells.SetValue("02nn00100003", dRec.Rate, dY, 0);
                aCells.SetValue("02nn00200003", dRec.Kbk, dY, 0);

                aCells.SetValue("02nn01000003", dRec.PersonsCount, dY, 0);
                aCells.SetValue("02nn02000003", dRec.SpecsCount, dY, 0);

                aCells.SetValue("02nn00500003", dRec.IncomeSum, dY, 0);
                aCells.SetValue("02nn02400003", dRec.Income_Specs, dY, 0);

                aCells.SetValue("02nn01100003", dRec.DeductsSum, dY, 0);
                aCells.SetValue("02nn02800003", dRec.Base, dY, 0);

                aCells.SetValue("02nn01200003", dRec.CalcTax, dY, 0);
                aCells.SetValue("02nn02200003", dRec.CalcTax_Specs, dY, 0);
                aCells.SetValue("02nn01400003", dRec.AdvancedTax, dY, 0);
                aCells.SetValue("02nn02300003", dRec.ProfitTaxCredit, dY, 0);
                aCells.SetValue("02nn03700003", dRec.ForeignTax, dY, 0);

                aCells.SetValue("02nn01500003", dRec.TakenTax, dY, 0);
                aCells.SetValue("02nn00600003", dRec.TakenTax1, dY, 0);
                aCells.SetValue("02nn00700003", dRec.TakenTax2, dY, 0);
                aCells.SetValue("02nn00800003", dRec.TakenTax3, dY, 0);
                aCells.SetValue("02nn00900003", dRec.TakenTax4, dY, 0);
                aCells.SetValue("02nn03300003", dRec.TakenTax5, dY, 0);
                aCells.SetValue("02nn03400003", dRec.TakenTax6, dY, 0);

                aCells.SetValue("02nn01600003", dRec.NonTakenTax, dY, 0);
                aCells.SetValue("02nn01700003", dRec.OverTakenTax, dY, 0);

                aCells.SetValue("02nn01800003", dRec.RetTax, dY, 0);
                aCells.SetValue("02nn02900003", dRec.RetTax1, dY, 0);
                aCells.SetValue("02nn03000003", dRec.RetTax2, dY, 0);
                aCells.SetValue("02nn03100003", dRec.RetTax3, dY, 0);
                aCells.SetValue("02nn03200003", dRec.RetTax4, dY, 0);
                aCells.SetValue("02nn03500003", dRec.RetTax5, dY, 0);
                aCells.SetValue("02nn03600003", dRec.RetTax6, dY, 0);
            }
        }

        /// <summary>
        /// Formats one value as a 10-character column for Dump. Empty values become 10 spaces,
        /// longer ones are cut to 10 and shorter ones padded; for example, "ABC" becomes "ABC" and
        /// seven spaces, followed by a bar.
        /// </summary>
        private static void AppendFieldToLog(StringBuilder aLog, string aValue)
        {
            if (aValue.IsNullOrEmpty())
            {
                aValue = new string(' ', 10);
            }
            else
            {
                aValue = aValue.Left(10).PadRight(10);
            }

            aLog.Append(aValue).Append("|");
        }
    }
}
