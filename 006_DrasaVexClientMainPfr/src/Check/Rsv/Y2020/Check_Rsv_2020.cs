/*
 * Validates a 2020 insurance-contribution report and its per-person section 3 records, then
 * reconciles section 3 totals with the Appendix 1 sheets held in fKpr. DoChecking first fixes the
 * reporting period and the MROT value. CheckPersonalRecords then loads each section 3 subdocument,
 * checks the ones belonging to the checked document, and adds every non-cancelling record to the
 * per-tariff totals in fMainRecs3 and fAddRecs3. CheckSections12 runs last and reads only those
 * totals, so it depends on the subdocument pass having finished. In AllCorrs mode, subdocuments of
 * other correction documents count toward the totals but get no per-record checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DrasaVex.Enums;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.CoreLib.Data;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2020
{
    /// <summary>
    /// Errors are reported through the inherited AddError and AddStdErrorSum. Per-subdocument
    /// errors are raised while a subdocument is set as current; document-level reconciliation
    /// errors are raised after it has been unset.
    /// </summary>
    internal class Check_Rsv_2020 : PfrCheckBase
    {
        #region Загрузка и настройка

        /// <summary>
        /// Chooses which section 3 subdocuments CheckPersonalRecords reads. OnlyCurrent reads those
        /// of the checked document, and AllCorrs reads the current ones across all correction
        /// documents. None makes CheckPersonalRecords return without reading anything, so the
        /// totals stay empty.
        /// </summary>
        public enum CheckType : int
        {
            None = 0,
            OnlyCurrent = 1,
            AllCorrs = 2
        }

        /// <summary>
        /// Holds the subdocument being processed inside the CheckPersonalRecords loop. It is reset
        /// to null after every row and again after the loop.
        /// </summary>
        private RootRec fRec;
        /// <summary>
        /// Filled in DoChecking from the special "static" options subdocument; the "as" cast leaves
        /// it null when the returned object is not a RootRec.
        /// </summary>
        private RootRec fOptRec;
        /// <summary>
        /// Defaults to OnlyCurrent; nothing shown here changes it.
        /// </summary>
        private CheckType fCheckType = CheckType.OnlyCurrent;
        /// <summary>
        /// Set once in DoChecking. Combined with a record's IsCancelling flag, it makes the record
        /// skipped, and combined with the check type, it decides whether the appendix
        /// reconciliation runs.
        /// </summary>
        private bool fIsCorrection;
        private DocSlot fPrevDoc;
        private IKprCellsStorage fPrevKpr;

        private int fMainKprFeesCount;
        private string fOneMainRate;

        // Расчёты
        private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
        /// <summary>
        /// Section 3 totals per tariff code, filled by AddToSummary3: fMainRecs3 for main tariffs,
        /// this one for additional tariffs. A null code is stored under the key "" while
        /// CalcRec.Code keeps the null.
        /// </summary>
        private Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();

        private List<CalcRec> fRecs112;

        private List<CalcRec> fRecs131;

        private List<CalcRec> fRecs132;

        /// <summary>
        /// Minimum wage for the reporting year, taken from PfrRatesDicts in DoChecking. CheckFees3
        /// compares the monthly НР base with it whenever МС-group categories are present.
        /// </summary>
        private decimal fMrot;

        /// <summary>
        /// The steps must run in this order: the period fields and fMrot are used by the fee
        /// checks, and CheckSections12 reads the totals that CheckPersonalRecords builds.
        /// </summary>
        protected override void DoChecking()
        {
            // Sets up a single-stage progress display that the user can stop.
            fProgressBlock.SetAppearance(true, 1, 0);
            fProgressBlock.StopEnabled = true;
            fProgressBlock.Position = 0;

            // Without a period start date, no year or month can be derived, so the whole check
            // aborts with a critical error.
            if (Stuff.IsNullOrEmpty(fDoc.Period.BeginDate))
                throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");

            // Опорная запись для сравнения
            fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2020, false) as RootRec;
            // Вначале определим, корректировка ли это
            fIsCorrection = fDoc.IsCorrection();
            // Уст. отчетный год и месяц
            fCorrYear = fDoc.Period.Year;
            // The reporting month is the month of the period end. For example, a period ending on
            // 30 September gives 9, so fActualBeg is 1 September and fActualEnd is the last day of
            // September.
            fCorrMonth = fDoc.Period.EndDate.Denull().Month;

            // Параметры фактической выгрузки
            fActualDate = new DateTime(fCorrYear, fCorrMonth, 1);

            // Определим основной период
            fActualYear = fCorrYear;
            fActualMonth = fCorrMonth;
            fActualBeg = new DateTime(fCorrYear, fCorrMonth, 1);
            fActualEnd = Stuff.EndOfMonth(fCorrYear, fCorrMonth);

            // Расчет МРОТ в отчетном периоде
            fMrot = PfrRatesDicts.GetMrot(fCorrYear);

            // Запрашиваемые СНИЛСы и ИНН будут доступны для проверок
            InitInnSnilsUniqueChecking();

            // Разделы 3 ----------------------------------
            CheckPersonalRecords();

            // Приложения 1 -------------------------------
            CheckSections12();
        }

        /// <summary>
        /// Проверка данных из разделов 3.
        /// </summary>
        private void CheckPersonalRecords()
        {
            // Columns stay null until the check type is known; DocID and DbNum exist only in the
            // AllCorrs result.
            OiDataTable srcTable = null;
            OiDataColumn colId = null;
            OiDataColumn colPersonID = null;
            OiDataColumn colType = null;
            OiDataColumn colDocID = null;
            OiDataColumn colDbNum = null;

            // Cleared so that a repeated run does not add the same records to the totals twice.
            fMainRecs3.Clear();
            fAddRecs3.Clear();

            // Кеш для сохранения информации о документах разделов 3.
            // Нужен, так как данные в них количественно и качественно разные.
            var docInfos = new Dictionary<Guid, DocInfo>();

            // Lists the section 3 subdocuments of type RsvData2020 from the "main" volume of the
            // checked document only.
            if (fCheckType == CheckType.OnlyCurrent)
            {
                srcTable = WcfPfrDocQueries.GetSubdocsList_Solo(fDoc.DbNo, fDocContext.FindVolumeByCode("main"), new List<PfrSubDocType> {PfrSubDocType.RsvData2020}, false);
                colId = srcTable.FindColumn("ID");
                colPersonID = srcTable.FindColumn("PersonID");
                colType = srcTable.FindColumn("SubdocType");
            }
            else if (fCheckType == CheckType.AllCorrs)
            {
                // Lists the current subdocuments across the checked document and its corrections.
                // Each row carries its own DocID, so a row can belong to a different document.
                srcTable = WcfPfrFormQueries.Rsv2020_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
                colId = srcTable.FindColumn("ID");
                colPersonID = srcTable.FindColumn("PersonID");
                colType = srcTable.FindColumn("SubdocType");
                colDocID = srcTable.FindColumn("DocID");
                colDbNum = srcTable.FindColumn("DbNum");
            }
            else
                return;

            int rowCount = srcTable.RowCount;

            foreach (OiDataRow row in srcTable.Rows)
            {
                long id;
                Guid? personID;
                PfrSubDocType type;
                Guid docID;

                bool mainDoc; // признак, что просматриваем данные из проверяемого (текущего) документа

                // Reads the row the same way as the branch above. In OnlyCurrent mode every row
                // belongs to the checked document.
                if (fCheckType == CheckType.OnlyCurrent)
                {
                    id = row.GetInt64(colId);
                    personID = row.GetNuGuid(colPersonID);
                    type = (PfrSubDocType) row.GetInt32(colType);
                    docID = fDoc.ID;
                    mainDoc = true;
                }
                else if (fCheckType == CheckType.AllCorrs)
                {
                    id = row.GetInt64(colId);
                    personID = row.GetNuGuid(colPersonID);
                    type = (PfrSubDocType)row.GetInt32(colType);
                    docID = row.GetGuid(colDocID);
                    row.GetString(colDbNum);
                    // Only rows of the checked document get personal-data and fee checks; rows
                    // from other documents only add to the totals.
                    mainDoc = (docID == fDoc.ID);
                }
                else
                    return;

                // Rows of any other subdocument type are passed over, but the current-subdoc state
                // is still reset below.
                if (type == PfrSubDocType.RsvData2020)
                {
                    // Each document's slot, context and year corrections are loaded once and then
                    // reused for all of its rows.
                    DocInfo docInfo = GetDocInfo(docInfos, docID);

                    var rec = docInfo.DocContext.ReadSubDoc(id, false) as RootRec;
                    fRec = rec;
                    // Registers this subdocument and its person as current for the checks that
                    // follow; UnsetCurrentSubDoc undoes this after each row.
                    SetCurentSubDoc(id, personID.Denull(), rec);

                    // RecalcOnLoad runs before the record is summed or checked, so both steps see
                    // the record as it stands after this call with the document's year
                    // corrections.
                    rec.RecalcOnLoad(false, docInfo.YearDocCorrections);
                    AddToSummary3(rec);

                    if (mainDoc)
                    {
                        CheckPersonData3(rec);
                        CheckFees3(rec);
                    }


                }

                // The reset inside the loop keeps the state of one row from leaking into the next.
                fRec = null;
                UnsetCurrentSubDoc();
            }

            // Runs again after the loop so the state is cleared even when the table has no rows.
            fRec = null;
            UnsetCurrentSubDoc();
        }

        /// <summary>
        /// Returns the cached DocInfo for a document and creates it on the first request. Creating
        /// it loads the DocSlot, gets its context and invalidates that context's cache. It then
        /// collects the RSV-form year corrections for the document's stream and period, and adds
        /// the entry to aCache.
        /// </summary>
        private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
        {
            DocInfo docInfo = Stuff.GetValueDef(aCache, aDocID);            
            if (docInfo == null)
            {
                docInfo = new DocInfo();
                docInfo.DocID = aDocID;

                docInfo.Doc = RecordBase<DocSlot, Guid>.LoadRecord(aDocID);
                docInfo.DocContext = PfrDocContextProvider.GetDocContext(docInfo.Doc);
                docInfo.DocContext.InvalidateCache();

                docInfo.YearDocCorrections = WcfDocQueries.CollectYearCorrections_Solo(docInfo.Doc.Stream.ID, docInfo.Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);

                aCache.Add(aDocID, docInfo);
            }

            return docInfo;
        }


        /// <summary>
        /// Cache entry for one document: what CheckPersonalRecords needs to read and recalculate
        /// that document's subdocuments.
        /// </summary>
        private class DocInfo
        {
            public Guid DocID;
            public DocSlot Doc;
            public PfrDocContext DocContext;
            public YearDocCorrections YearDocCorrections;
        }

        /// <summary>
        /// Validates the main-tariff records (section 3.2.1) and additional-tariff records (section
        /// 3.2.2) of one subdocument. It also checks the year-to-date base and contribution limits
        /// and the МС/НР minimum-wage rule. Arrays are indexed by month 1..3, and index 0 is never
        /// used.
        /// </summary>
        private void CheckFees3(RootRec aRec)
        {
            decimal[] calcedTax = { new decimal(0), new decimal(0), new decimal(0), new decimal(0) };

            decimal baseFactSum = 0;
            decimal basePastYear = 0;
            decimal opsFactSum = 0;
            decimal opsPastYear = 0;
            decimal opsNew01Sum = 0;
            decimal opsNew01PastYear = 0;
            int pensionsCountHigh = 0;
            bool innerMainRateNRFound = false;
            bool innerMainRateMSFound = false;
            decimal[] innerMainRateNRBase = { 0, 0, 0, 0 };
            bool[] innerMainRateMSInCat = { false, false, false, false };
            bool[] innerMainRateMSBase = { false, false, false, false };

            // For a cancelling correction, the section 3 data is ignored entirely, and nothing is
            // checked.
            bool isCancelling = fIsCorrection && aRec.IsCancelling;

            if (isCancelling)
                return; // в случае аннулирующей корректировки данные разделов 3 игнорируются

            foreach (MainRec mainRec in aRec.MainRecs)
            {
                bool calced = false;
                // Looks up the main tariff by code for the reporting year; its LowRate is the rate
                // used for recalculation and normalisation.
                PfrRatesDicts.MainTariffInfo tariff = PfrRatesDicts.GetMainTariff(mainRec.Code, fActualYear);
                decimal tariffVal = tariff.LowRate;

                // An unknown or empty code is a critical error. Then calced stays false, so the
                // monthly tax comparison below is skipped for this record.
                if (tariff.IsAbsent)
                {
                    if (Stuff.IsNullOrEmpty(mainRec.Code))
                        AddError(ErrorLevel.Critical, "В одной из записей не указан код тарифа.", Place321(), null);
                    else
                        AddError(ErrorLevel.Critical, "Неправильный или не действующий в отчетном периоде код основного тарифа (" + mainRec.Code + ").");
                }
                else if (!aRec.AutoCalc)
                {
                    // When the record is not auto-calculated, the expected monthly taxes are
                    // recomputed from the three monthly bases together with the base of earlier
                    // months (BasePast) at the tariff rate. The result goes into calcedTax[1..3]
                    // for comparison.
                    PfrUtils.CalculateMonthCharges(mainRec.Base1, mainRec.Base2, mainRec.Base3, mainRec.BasePast, tariffVal, out calcedTax[1], out calcedTax[2], out calcedTax[3]);
                    calced = true;
                }

                // Sign checks run for every record, but the tax comparison runs only when taxes
                // were recomputed. A difference above 0.005 means the values differ by at least a
                // kopeck after rounding.
                for (int m = 1; m <= 3; m++)
                {
                    if (mainRec.GetFees(m) < 0)
                        AddError(ErrorLevel.Error, "Сумма выплат и иных вознаграждений (стр.140) должна быть неотрицательной.", Place321(mainRec, m), null);

                    if (mainRec.GetBase(m) < 0)
                        AddError(ErrorLevel.Error, "База для исчисления СВ (стр.150) должна быть неотрицательной.", Place321(mainRec, m), null);

                    if (mainRec.GetTax(m) < 0)
                        AddError(ErrorLevel.Error, "Сумма исчисленных страховых взносов (стр.170) должна быть неотрицательной.", Place321(mainRec, m), null);

                    if (calced && Math.Abs(calcedTax[m] - mainRec.GetTax(m)) > 0.005M)
                        AddError(ErrorLevel.Error, "Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.170) = база в пределах..., всего (стр.150) * тариф (умножение нарастающим итогом). " +
                            $"Должно быть: {Stuff.FineMoneyString(mainRec.GetBase(m), -1000)} * {tariffVal * 100}% = {Stuff.FineMoneyString(calcedTax[m], -1000)}. Значение в документе: {mainRec.GetTax(m)}.", Place321(mainRec, m), null);
                }

                // Year-to-date totals across all main records: the three months of this quarter
                // plus the amounts from earlier months.
                baseFactSum = baseFactSum + mainRec.Base1 + mainRec.Base2 + mainRec.Base3;
                basePastYear = basePastYear + mainRec.BasePast;
                opsFactSum = opsFactSum + mainRec.Tax1 + mainRec.Tax2 + mainRec.Tax3;
                opsPastYear = opsPastYear + mainRec.TaxPast;

                // Converts contributions to their equivalent at the 22% rate so that records with
                // different tariffs can be checked against one limit. For example, 1000.00 at a
                // 10% tariff counts as 1000.00 * 0.22 / 0.10 = 2200.00. A zero rate adds nothing,
                // and each sum is rounded to cents.
                if (tariffVal == 0.22M)
                {
                    opsNew01Sum = RoundToCents(opsNew01Sum + mainRec.Tax1 + mainRec.Tax2 + mainRec.Tax3);
                    opsNew01PastYear = RoundToCents(opsNew01PastYear + mainRec.TaxPast);
                }
                else if (tariffVal > 0.0001M)
                {
                    opsNew01Sum = RoundToCents(opsNew01Sum + (mainRec.Tax1 + mainRec.Tax2 + mainRec.Tax3) * 0.22M / tariffVal);
                    opsNew01PastYear = RoundToCents(opsNew01PastYear + mainRec.TaxPast * 0.22M / tariffVal);
                }
                else
                {
                    opsNew01Sum = RoundToCents(opsNew01Sum);
                    opsNew01PastYear = RoundToCents(opsNew01PastYear);
                }

                // Counts records with a non-zero rate. The limit check then allows one kopeck of
                // rounding per such record.
                if (tariffVal > 0.0001M)
                    pensionsCountHigh++;

                // Коллекционирование МС и ВЖМС и ВПМС
                switch (mainRec.Code)
                {
                    // Adds up the monthly bases of every НР-group record, the value compared with
                    // the minimum wage below.
                    case "НР": case "ВЖНР": case "ВПНР":
                        innerMainRateNRFound = true;
                        innerMainRateNRBase[1] += mainRec.Base1;
                        innerMainRateNRBase[2] += mainRec.Base2;
                        innerMainRateNRBase[3] += mainRec.Base3;
                        break;

                    // Sets the per-month flags from this record's fees and base. With several
                    // МС-group records, the flags of the last one in MainRecs remain.
                    case "МС": case "ВЖМС": case "ВПМС":
                        innerMainRateMSFound = true;
                        innerMainRateMSInCat[1] = (mainRec.Fees1 > 0);
                        innerMainRateMSInCat[2] = (mainRec.Fees2 > 0);
                        innerMainRateMSInCat[3] = (mainRec.Fees3 > 0);
                        innerMainRateMSBase[1] = (mainRec.Base1 > 0);
                        innerMainRateMSBase[2] = (mainRec.Base2 > 0);
                        innerMainRateMSBase[3] = (mainRec.Base3 > 0);
                        break;
                }
            } // основные тарифы

            // Контроль по лимиту базы
            decimal limit = PfrRatesDicts.GetPfrImcomeLimit(fActualYear);
            // The whole base from the start of the year, across all categories, must not exceed
            // the yearly limit by more than half a kopeck.
            if (baseFactSum + basePastYear > limit + 0.005M)
                AddError(ErrorLevel.Error, $"База для исчислений взносов ОПС в пределах предельной величины по всем категориям с начала года ({Stuff.FineMoneyString(baseFactSum + basePastYear, -1000)}) превышает предельную величину ({Stuff.FineMoneyString(limit, -1000)}).", Place321());

            // Проверка лимита взносов ОПС
            decimal limitOPS = Math.Round(limit * 0.22M);
            // Math.Round on a decimal rounds to whole units. The tolerance grows with the record
            // count: with 3 non-zero-rate records the normalised sum may exceed limitOPS by 0.035.
            if (opsNew01Sum + opsNew01PastYear > limitOPS + 0.01M * pensionsCountHigh + 0.005M)
                AddError(ErrorLevel.Error, $"Сумма исчисленных страховых взносов по всем категориям с начала года * 22% / ставку тарифа ({Stuff.FineMoneyString(opsNew01Sum + opsNew01PastYear, -1000)}) превышает предельную величину ({Stuff.FineMoneyString(limitOPS, -1000)}).", Place321());

            // Контроль работающих на МС и ВЖМС по МРОТ в том же месяце
            if (innerMainRateMSFound)
            {
                // An МС-group category is only valid next to an НР-group category in the same
                // subdocument.
                if (!innerMainRateNRFound)
                    AddError(ErrorLevel.Error, "Если указана категория МС (ВЖМС, ВПМС), то в этом же месяце должна быть указана категория НР (ВЖНР, ВПНР).", Place321(), null);
                else
                {
                    // A month is checked only when the last МС-group record has both positive fees
                    // and a positive base in it. The НР base for that month must then equal fMrot
                    // within half a kopeck.
                    for (int m = 1; m <= 3; m++)
                    {
                        if (innerMainRateMSInCat[m] && innerMainRateMSBase[m] && Math.Abs(innerMainRateNRBase[m] - fMrot) > 0.005M)
                            AddError(ErrorLevel.Error, $"Если указана категория МС (ВЖМС, ВПМС), то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна {Stuff.FineMoneyString(fMrot, -1000)} руб. (МРОТ). Имеющаяся сумма равна {Stuff.FineMoneyString(innerMainRateNRBase[m], -1000)} руб.", Place321(m), null);
                    }
                }
            }

            // Additional tariffs are recomputed from fees (FeesPast for earlier months), not from
            // a base, and use the tariff's Rate. An unknown code is handled as for the main
            // tariffs.
            foreach (AddRec addRec in aRec.AddRecs)
            {
                bool calced = false;
                PfrRatesDicts.AddTariffInfo tariff = PfrRatesDicts.GetAddTariff(addRec.Code, fActualYear);
                decimal tariffVal = tariff.Rate;

                if (tariff.IsAbsent)
                {
                    if (Stuff.IsNullOrEmpty(addRec.Code))
                        AddError(ErrorLevel.Critical, "В одной из записей не указан код тарифа.", Place322(), null);
                    else
                        AddError(ErrorLevel.Critical, "Неправильный или не действующий в отчетном периоде код дополнительного тарифа (" + addRec.Code + ").");
                }
                else if (!aRec.AutoCalc)
                {
                    PfrUtils.CalculateMonthCharges(addRec.Fees1, addRec.Fees2, addRec.Fees3, addRec.FeesPast, tariffVal, out calcedTax[1], out calcedTax[2], out calcedTax[3]);
                    calced = true;
                }

                for (int m = 1; m <= 3; m++)
                {
                    // Same half-kopeck tolerance as for the main tariffs; the comparison is made
                    // only when the taxes were recomputed.
                    if (calced && Math.Abs(calcedTax[m] - addRec.GetTax(m)) > 0.005M)
                        AddError(ErrorLevel.Error, "Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.200) = сумма выплат... (стр.210) * тариф (умножение нарастающим итогом). " +
                            $"Должно быть: {Stuff.FineMoneyString(addRec.GetFees(m), -1000)} * {tariffVal * 100}% = {Stuff.FineMoneyString(calcedTax[m], -1000)}. Значение в документе: {Stuff.FineMoneyString(addRec.GetTax(m), -1000)}.", Place322(addRec, m), null);
                }
            } // доп. тарифы
        }

        /// <summary>
        /// Adds one subdocument's records to the per-code totals that CheckSections12 reconciles
        /// later. Every sum is rounded to cents as it is added, and cancelling corrections add
        /// nothing.
        /// </summary>
        private void AddToSummary3(RootRec aRec)
        {
            CalcRec calc = null;

            bool isCancelling = fIsCorrection && aRec.IsCancelling;

            if (isCancelling)
                return; // в случае аннулирующей корректировки данные разделов 3 игнорируются

            // Основные тарифы
            foreach (MainRec mainRec in aRec.MainRecs)
            {
                // A null code is looked up and stored under "", so all records without a code
                // share one total.
                calc = fMainRecs3.GetValueDef(mainRec.Code ?? "");
                if (calc == null)
                {
                    calc = new CalcRec();
                    calc.Code = mainRec.Code;
                    fMainRecs3.Add(mainRec.Code ?? "", calc);
                }

                calc.Fees1 = RoundToCents(calc.Fees1 + mainRec.Fees1);
                calc.Fees2 = RoundToCents(calc.Fees2 + mainRec.Fees2);
                calc.Fees3 = RoundToCents(calc.Fees3 + mainRec.Fees3);

                calc.Base1 = RoundToCents(calc.Base1 + mainRec.Base1);
                calc.Base2 = RoundToCents(calc.Base2 + mainRec.Base2);
                calc.Base3 = RoundToCents(calc.Base3 + mainRec.Base3);
                // The civil-contract bases are also summed here, although the reconciliation below
                // does not read them.
                calc.Civil1 = RoundToCents(calc.Civil1 + mainRec.CivilBase1);
                calc.Civil2 = RoundToCents(calc.Civil2 + mainRec.CivilBase2);
                calc.Civil3 = RoundToCents(calc.Civil3 + mainRec.CivilBase3);

                calc.Tax1 = RoundToCents(calc.Tax1 + mainRec.Tax1);
                calc.Tax2 = RoundToCents(calc.Tax2 + mainRec.Tax2);
                calc.Tax3 = RoundToCents(calc.Tax3 + mainRec.Tax3);
            }

            // Доп. тарифы
            foreach (AddRec addRec in aRec.AddRecs)
            {
                calc = fAddRecs3.GetValueDef(addRec.Code ?? "");
                if (calc == null)
                {
                    calc = new CalcRec();
                    calc.Code = addRec.Code;
                    fAddRecs3.Add(addRec.Code ?? "", calc);
                }

                calc.Fees1 = RoundToCents(calc.Fees1 + addRec.Fees1);
                calc.Fees2 = RoundToCents(calc.Fees2 + addRec.Fees2);
                calc.Fees3 = RoundToCents(calc.Fees3 + addRec.Fees3);

                calc.Tax1 = RoundToCents(calc.Tax1 + addRec.Tax1);
                calc.Tax2 = RoundToCents(calc.Tax2 + addRec.Tax2);
                calc.Tax3 = RoundToCents(calc.Tax3 + addRec.Tax3);

                // Counts, per month, the records with positive fees. A record with zero or
                // negative fees in a month does not count for that month.
                if (addRec.Fees1 > 0)
                    calc.Count1++;
                if (addRec.Fees2 > 0)
                    calc.Count2++;
                if (addRec.Fees3 > 0)
                    calc.Count3++;
            }
        }

        /// <summary>
        /// Checks the employee's identity fields for subdocuments of the checked document. Surname
        /// and first name are required, while SNILS and INN are checked with no extra flags. Each
        /// other missing field is a separate critical error.
        /// </summary>
        private void CheckPersonData3(RootRec aRec)
        {
            CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameAndNameRequired);
            CheckSnils(aRec.Snils, EnSnilsCheck.None);
            CheckInn(aRec.Inn, EnInnCheck.None);

            if (!aRec.BirthDate.HasValue)
                AddError(ErrorLevel.Critical, "Не указана дата рождения сотрудника.");

            if (Stuff.IsNullOrEmpty(aRec.CitizenshipID))
                AddError(ErrorLevel.Critical, "Не указано гражданство сотрудника.");

            if (aRec.Gender == BioGender.None)
                AddError(ErrorLevel.Critical, "Не указан пол сотрудника.");

            if (Stuff.IsNullOrEmpty(aRec.CertType))
                AddError(ErrorLevel.Critical, "Не указан вид документа, удостоверяющего личность сотрудника.");

            if (Stuff.IsNullOrEmpty(aRec.SeriesNumber))
                AddError(ErrorLevel.Critical, "Не указаны серия и номер удостоверения личности сотрудника.");
        }

        #endregion

        #region Разделы по документу

        /// <summary>
        /// The appendix data in fKpr must be loaded before either comparison reads it.
        /// </summary>
        private void CheckSections12()
        {
            EnsureKprPartLoaded();
            CheckSections12_11_12();
            CheckSections12_13();
        }

        /// <summary>
        /// Проверка данных из раздела 3 в сравнении с подразделами 1.1 и 1.2 Приложения 1.
        /// </summary>
        private void CheckSections12_11_12()
        {
            // Runs for a primary report, or for a correction only in AllCorrs mode. For a
            // correction checked alone, the totals hold only its own subdocuments and would not
            // match the appendix figures.
            int rowIndex = 0;
            decimal KprValue = 0;
            decimal PfrValue = 0;
            bool proceed = (!fIsCorrection || fCheckType == CheckType.AllCorrs);

            // Подразделы 1.1. и 1.2
            int count1 = fKpr.GetSheetsCount(1);
            // Each sheet of part 1 carries a tariff code; sheets with an empty code are not
            // compared.
            for (int i = 0; i < count1; i++)
            {
                string Cell_030210 = fKpr.GetString("010000100002", i, 0); // код тарифа
                if (!Stuff.IsNullOrEmpty(Cell_030210))
                {
                    decimal rate;
                    decimal ops;
                    RsvCalcCommon.GetRsvRateValueByTariffCode2020(Cell_030210, fActualYear, out rate, out ops);

                    if (proceed)
                    {
                        decimal[] pfrFees = new decimal[4];
                        decimal[] pfrBase = new decimal[4];
                        decimal[] pfrTax = new decimal[4];

                        // Several section 3 codes can map to one sheet code. Every total whose
                        // converted code list contains this sheet's code is added to the sheet's
                        // expected figures.
                        foreach (string rCode in fMainRecs3.Keys)
                        {
                            CalcRec r = fMainRecs3[rCode];
                            if (RsvCalcCommon.ConvertMainRateToRateCode2020(rCode, fActualYear).Contains(Cell_030210))
                            {
                                pfrFees[1] += r.Fees1;
                                pfrFees[2] += r.Fees2;
                                pfrFees[3] += r.Fees3;

                                pfrBase[1] += r.Base1;
                                pfrBase[2] += r.Base2;
                                pfrBase[3] += r.Base3;

                                pfrTax[1] += r.Tax1;
                                pfrTax[2] += r.Tax2;
                                pfrTax[3] += r.Tax3;
                            }
                        }

                        // Раздел 3 и Прил.1, подразделы 1.1., 1.2
                        for (int m = 1; m <= 3; m++)
                        {
                            // Months 1..3 are rows 5..7 of the sheet, so month 2 is read from row
                            // 6.
                            rowIndex = m + 4;

                            // сумма взносов (стр.170)
                            KprValue = fKpr.GetMoney(1, 16, rowIndex, i, 0);
                            PfrValue = pfrTax[m];

                            if (Math.Abs(PfrValue - KprValue) > 0.005M)
                                AddStdErrorSum(Place11(), ErrorLevel.Critical, $"Сумма страховых взносов за {m}-й месяц согласно разделу 3 ({Stuff.FineMoneyString(PfrValue, -1000)}) не совпадает с указанной ({Stuff.FineMoneyString(KprValue, -1000)}).",
                                    Place1Sheet(i, Cell_030210), "061", $"0.{1}.{m}", PfrValue, "=", KprValue);
                        }
                        for (int m = 1; m <= 3; m++)
                        {
                            rowIndex = m + 4;

                            // сумма выплат и вознаграждений (стр.140)
                            KprValue = fKpr.GetMoney(1, 9, rowIndex, i, 0);
                            PfrValue = pfrFees[m];

                            if (Math.Abs(PfrValue - KprValue) > 0.005M)
                                AddStdErrorSum(Place11(), ErrorLevel.Critical, $"Сумма выплат и вознаграждений за {m}-й месяц согласно разделу 3 стр.140 ({Stuff.FineMoneyString(PfrValue, -1000)}) не совпадает с указанной ({Stuff.FineMoneyString(KprValue, -1000)}).",
                                    Place1Sheet(i, Cell_030210), "030", null, PfrValue, "=", KprValue);
                        }
                        for (int m = 1; m <= 3; m++)
                        {
                            rowIndex = m + 4;

                            // стр.050 - стр.051 = стр.150 р.3
                            KprValue = fKpr.GetMoney(1, 11, rowIndex, i, 0) - fKpr.GetMoney(1, 13, rowIndex, i, 0);
                            PfrValue = pfrBase[m];

                            if (Math.Abs(PfrValue - KprValue) > 0.005M)
                                AddStdErrorSum(Place11(), ErrorLevel.Critical, $"Для {m}-го месяца не соблюдается контрольное соотношение: Сумма (гр.2 (3, 4) стр.050 - гр.2 (3, 4) стр.051) = Сумма стр.150 р.3. " +
                                                                                $"Сумма стр.150 р.3 = {Stuff.FineMoneyString(pfrBase[m], -1000)}; стр.050 - стр.051 = {Stuff.FineMoneyString(fKpr.GetMoney(1, 11, rowIndex, i, 0), -1000)} - {Stuff.FineMoneyString(fKpr.GetMoney(1, 13, rowIndex, i, 0), -1000)} " +
                                                                                $"= {Stuff.FineMoneyString(KprValue, -1000)}.", Place1Sheet(i, Cell_030210), "050, 051", "1." + (295 + m - 1), PfrValue, "=", KprValue);
                        }
                    }
                }
            }

            // Unlike the per-sheet checks, this compares the grand totals. Fees of codes that
            // match no sheet, or sit under an empty sheet code, still count on the section 3 side.
            if (proceed)
            {
                // Подраздел 1.1. СВЕДЕНИЯ ОБ ИСЧИСЛЕННЫХ СТРАХОВЫХ ВЗНОСАХ
                PfrValue = RoundToCents(fMainRecs3.Values.Sum(x => x.Fees1 + x.Fees2 + x.Fees3));
                KprValue = 0;
                for (int i = 0; i < count1; i++)
                {
                    // Rows 5, 6 and 7 are months 1, 2 and 3, the same rows as in the per-sheet
                    // loop above.
                    KprValue = KprValue + fKpr.GetMoney(1, 9, 5, i, 0) + fKpr.GetMoney(1, 9, 6, i, 0) + fKpr.GetMoney(1, 9, 7, i, 0);
                }
                KprValue = RoundToCents(KprValue);

                if (Math.Abs(PfrValue - KprValue) > 0.005M)
                    AddStdErrorSum(Place11(), ErrorLevel.Critical, $"Не соблюдается контрольное соотношение: Подраздел 1.1 Сумма по всем значениям ст. 030 гр. (2+3+4) = Сумма ст. 140 (1+2+3 месяц) р. 3 СВ. Сумма по р. 1.1: {Stuff.FineMoneyString(KprValue, -1000)}, сумма по р.3: {Stuff.FineMoneyString(PfrValue, -1000)}.",
                                    null, "030", "1.311", KprValue, "=", PfrValue);
            }
        }

        /// <summary>
        /// Проверка данных из раздела 3 в сравнении с Приложениями 1 (1.3.1 и 1.3.2)
        /// </summary>
        private void CheckSections12_13()
        {
            // Same condition as in CheckSections12_11_12: correction documents are reconciled only
            // when all corrections were loaded.
            bool proceed = (!fIsCorrection || fCheckType == CheckType.AllCorrs);
            decimal[] kprFees = new decimal[4];
            decimal[] kprBase = new decimal[4];

            decimal[] kprFees132 = new decimal[4];
            decimal[] kprBase132 = new decimal[4];

            decimal[] pfrFees = new decimal[4];
            decimal[] pfrBase = new decimal[4];

            if (proceed)
            {
                // Подраздел 1.3.1.
                int count131 = fKpr.GetSheetsCount(2);
                // Sums fees and base over every sheet of part 2 (subsection 1.3.1), one cell per
                // month.
                for (int i = 0; i < count131; i++)
                {
                    kprFees[1] = kprFees[1] + fKpr.GetMoney("020000900005", i, 0);
                    kprFees[2] = kprFees[2] + fKpr.GetMoney("020000900006", i, 0);
                    kprFees[3] = kprFees[3] + fKpr.GetMoney("020000900007", i, 0);

                    kprBase[1] = kprBase[1] + fKpr.GetMoney("020001000005", i, 0);
                    kprBase[2] = kprBase[2] + fKpr.GetMoney("020001000006", i, 0);
                    kprBase[3] = kprBase[3] + fKpr.GetMoney("020001000007", i, 0);
                }

                // Подраздел 1.3.2.
                int count132 = fKpr.GetSheetsCount(4);
                // Sums the same figures over every sheet of part 4 (subsection 1.3.2).
                for (int i = 0; i < count132; i++)
                {
                    kprFees132[1] = kprFees132[1] + fKpr.GetMoney("040000900005", i, 0);
                    kprFees132[2] = kprFees132[2] + fKpr.GetMoney("040000900006", i, 0);
                    kprFees132[3] = kprFees132[3] + fKpr.GetMoney("040000900007", i, 0);

                    kprBase132[1] = kprBase132[1] + fKpr.GetMoney("040001100005", i, 0);
                    kprBase132[2] = kprBase132[2] + fKpr.GetMoney("040001100006", i, 0);
                    kprBase132[3] = kprBase132[3] + fKpr.GetMoney("040001100007", i, 0);
                }

                // Получим из раздела 3
                foreach (CalcRec r in fAddRecs3.Values)
                {
                    // The fees come from the additional-tariff totals. pfrBase takes the Tax
                    // totals of those records, and the 050 rows are compared with these.
                    pfrFees[1] += r.Fees1;
                    pfrFees[2] += r.Fees2;
                    pfrFees[3] += r.Fees3;

                    pfrBase[1] += r.Tax1;
                    pfrBase[2] += r.Tax2;
                    pfrBase[3] += r.Tax3;
                }

                // Checks each month with a tolerance of 0.015, wider than the 0.005 used
                // elsewhere.
                for (int i = 1; i <= 3; i++)
                {
                    // сумма по строкам 040 всех листов подразделов 1.3.1+1.3.2 должна равняться сумме строк 200 раздела 3.2.2
                    if (Math.Abs(kprFees[i] + kprFees132[i] - pfrFees[i]) > 0.015M)
                        AddStdErrorSum(Place13(), ErrorLevel.Error, $"Для {i}-го месяца не соблюдается контрольное соотношение: (сумма по строкам 040 (гр.2, 3, 4) всех листов подраздела 1.3.1) + (сумма по строкам 040 (гр.2, 3, 4) всех листов подраздела 1.3.2) = Сумма выплат и вознаграждений " +
                                                                        $"(стр.200) (1, 2, 3 месяц) из Раздела 3.2.2. В указанном месяце сумма по строкам 040 1.3.1 = {Stuff.FineMoneyString(kprFees[i], -1000)}, по строкам 040 1.3.2 = {Stuff.FineMoneyString(kprFees132[i], -1000)}, что в сумме = {Stuff.FineMoneyString(RoundToCents(kprFees[i] + kprFees132[i]), -1000)}; сумма по строкам 200 3.2.2 = {Stuff.FineMoneyString(pfrFees[i], -1000)}.",
                                        null, "040", "1." + (298 + i), kprFees[i] + kprFees132[i], "=", pfrFees[i]);
                }

                for (int i = 1; i <= 3; i++)
                {
                    if (Math.Abs(kprBase[i] + kprBase132[i] - pfrBase[i]) > 0.015M)
                        AddStdErrorSum(Place13(), ErrorLevel.Error, $"Для {i}-го месяца не соблюдается контрольное соотношение: (сумма по строкам 050 (гр.2, 3, 4) всех листов подраздела 1.3.1) + (сумма по строкам 050 (гр.2, 3, 4) всех листов подраздела 1.3.2) = Сумма выплат и вознаграждений " +
                                                                        $"(стр.210) (1, 2, 3 месяц) из Раздела 3.2.2. В указанном месяце сумма по строкам 050 1.3.1 = {Stuff.FineMoneyString(kprBase[i], -1000)}, по строкам 050 1.3.2 = {Stuff.FineMoneyString(kprBase132[i], -1000)}, что в сумме = {Stuff.FineMoneyString(RoundToCents(kprBase[i] + kprBase132[i]), -1000)}; сумма по строкам 210 3.2.2 = {Stuff.FineMoneyString(pfrBase[i], -1000)}.",
                                        null, "050", "0.2." + i, kprBase[i] + kprBase132[i], "=", pfrBase[i]);
                }
            }
        }

        #endregion

        #region Утилиты

        /// <summary>
        /// These helpers build the section label used as the location of an error message; the
        /// overloads add the category or tariff code and the month.
        /// </summary>
        private string Place321()
        {
            return "Раздел 3.2.1";
        }

        private string Place321(MainRec aRateRec)
        {
            return "Раздел 3.2.1, категория " + aRateRec.Code;
        }

        private string Place321(MainRec aRateRec, int aMonth)
        {
            return "Раздел 3.2.1, категория " + aRateRec.Code + ", " + aMonth + "-й месяц";
        }

        private string Place321(int aMonth)
        {
            return "Раздел 3.2.1, " + aMonth + "-й месяц";
        }

        private string Place322()
        {
            return "Раздел 3.2.2";
        }

        private string Place322(AddRec aRateRec)
        {
            return "Раздел 3.2.2, тариф " + aRateRec.Code;
        }

        private string Place322(AddRec aRateRec, int aMonth)
        {
            return "Раздел 3.2.2, тариф " + aRateRec.Code + ", " + aMonth + "-й месяц";
        }


        private string Place11()
        {
            return "Приложение 1 Подраздел 1.1, 1.2 Раздела 1";
        }

        private string Place13()
        {
            return "Приложение 1 Подраздел 1.3.1 Раздела 1";
        }

        private string Place132()
        {
            return "Приложение 1 Подраздел 1.3.2 Раздела 1";
        }

        /// <summary>
        /// Возвращает представление листа приложения 1, например:
        /// 20 (код 0200000100020300320)
        /// </summary>
        private string Place1Sheet(int aSheetIndex, string aCode = null)
        {
            // Sheet numbers are shown 1-based. For example, index 2 with no code gives "3", and
            // with a code the code is added in parentheses after the number.
            if (Stuff.IsNullOrEmpty(aCode))
                return (aSheetIndex + 1).ToString();
            else
                return (aSheetIndex + 1).ToString() + " (код " + aCode + ")";
        }

        #endregion


    }
}
