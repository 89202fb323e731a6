/*
 * Validates one insurance-contributions calculation form for 2026 by checking each employee's data
 * and then comparing the employee totals with the document's section 1 sheets. DoChecking sets the
 * period, the minimum-wage limit and the INN/SNILS tracking. It then calls CheckPersonalRecords,
 * which loads each employee subdocument, recalculates it, adds its amounts into two per-code
 * summary dictionaries, and runs personal and fee checks for subdocuments of the checked document.
 * CheckSections12 runs afterwards and reads those summaries, the fHasNV and fHasNonZeroFees flags
 * and the KPR cell storage, so it must follow the personal pass. Every finding goes through
 * AddError or AddStdErrorSum, with a location text from the Place helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DevExpress.XtraEditors;

using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Enums;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Core;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.Concrete.Common;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026;
using DrasaVex.Client.Main.Pfr.Dicts;


namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2026
{
    /// <summary>
    /// Проверка формы Расчёт сумм страховых взносов
    /// </summary>
    internal class Check_Rsv_2026 : PfrCheckBase
    {

        #region Места ошибок в проверке
        /// <summary>
        /// The Place helpers build the location text attached to each reported error. Overloads add
        /// the category or tariff code and a month number from 1 to 3, matching the month loops
        /// used by the checks.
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
            return "Раздел 3.2.1, категория " + aRateRec.Code + ", " + aMonth.ToString() + "-й месяц";
        }
        /// <summary>
        /// Month-only variant used by CheckWasSum, where an error concerns the summed NR base of
        /// one month rather than a single category record.
        /// </summary>
        private string Place321(int aMonth) {
            return "Раздел 3.2.1, " + aMonth.ToString() + "-й месяц";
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
            return "Раздел 3.2.2, тариф " + aRateRec.Code + ", " + aMonth.ToString() + "-й месяц";
        }
        private string Place11() 
        {
            return "Подраздел 1 Раздела 1";
        }
        private string Place14() 
        {
            return "Подраздел 4 Раздела 1";
        }
        /// <summary>
        /// Used by CheckSection_19 for the checks on sheet group 4. Its text names subsection 2 of
        /// section 1.
        /// </summary>
        private string Place19() 
        {
            return "Подраздел 2 Раздела 1";
        }
        /// <summary>
        /// Turns the zero-based sheet index into a one-based number for display. Index 0 with code
        /// "01" gives "1 (код 01)"; a null or empty code gives just "1".
        /// </summary>
        private string Place1Sheet(int aSheetIndex, string aCode = null) {
            if (Stuff.IsNullOrEmpty(aCode))
                return (aSheetIndex + 1).ToString();
            return (aSheetIndex + 1).ToString() + " (код " + aCode + ")";
        }
        #endregion

        #region Поля, структуры и свойства

        /// <summary>
        /// Chooses which subdocuments CheckPersonalRecords reads. OnlyCurrent queries only the
        /// checked document. AllCorrs queries the actual subdocuments across documents, sums all of
        /// them and fully checks only those of the current document. None makes
        /// CheckPersonalRecords return at once.
        /// </summary>
        public enum CheckType
        {
            None = 0,
            OnlyCurrent = 1,
            AllCorrs = 2,
        }

        /// <summary>
        /// With OnlyCurrent, the section 1 comparisons run only when the checked document is not a
        /// correction, because their xHasAutoCalc condition is !fIsCorrection || AllCorrs.
        /// </summary>
        private CheckType fCheckType = CheckType.OnlyCurrent; //вид проверки

        /// <summary>
        /// Holds the subdocument being processed in the CheckPersonalRecords loop. It is reset to
        /// null after every row and again after the loop.
        /// </summary>
        private RootRec fRec = null; //Проверяемая форма
        private RootRec fOptRec = null; //Форма с НСО
        private bool fIsCorrection = false;

        /// <summary>
        /// Key is the category code, with a null code stored under "". Entries are filled by
        /// AddToSummary3 from every non-cancelling subdocument. CheckSection_11 reads the non-MD
        /// entries and CheckSection_14 reads the MD ones.
        /// </summary>
        private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>(); //Сводный список строк-тарифов для проверки 3.2.1
        /// <summary>
        /// Filled by AddToSummary3 from additional-tariff records and read by CheckSection_19.
        /// </summary>
        private Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>(); //Сводный список строк-тарифов для проверки 3.2.2

        //Предыдущий документ сотрудника
        private DocSlot fPrevDoc = null;
        private IKprCellsStorage fPrevKpr = null;
        private int fMainKprFeesCount = 0;
        private string fOneMainRate = null;
        private List<CalcRec> fRecs112 = null;
        private List<CalcRec> fRecs131 = null;
        private List<CalcRec> fRecs132 = null;

        private decimal fMrot;
        private decimal fMrotLimit;

        /// <summary>
        /// Both flags are reset in DoChecking and raised in CheckFees3. Since CheckFees3 runs only
        /// for subdocuments of the current document, CheckSections12 sees these flags as
        /// document-wide results for that document.
        /// </summary>
        private bool fHasNV = false;
        private bool fHasNonZeroFees = false;

        #endregion

        #region Структуры флагов

        /// <summary>
        /// Tracks one category group within one subdocument: whether any record of the group
        /// appeared, and for each month whether an enabled month had a positive fee or base. Flags
        /// are only ever ORed, so once true they stay true until Init.
        /// </summary>
        private struct TWasSums
        {
            public bool WasAny;
            public bool WasFees1;
            public bool WasFees2;
            public bool WasFees3;
            public bool WasBase1;
            public bool WasBase2;
            public bool WasBase3;
            public void Init()
            {
                WasAny = false;
                WasFees1 = false;
                WasFees2 = false;
                WasFees3 = false;
                WasBase1 = false;
                WasBase2 = false;
                WasBase3 = false;
            }
            /// <summary>
            /// A disabled month never raises its flags, even when its amounts are positive. The fee
            /// and base flags are set independently, and CheckWasSum needs both for a month.
            /// </summary>
            public void Reg(MainRec aItem)
            {
                WasAny = true;
                WasFees1 = WasFees1 || (!aItem.IsDisabled1 && aItem.EfFees1 > 0);
                WasFees2 = WasFees2 || (!aItem.IsDisabled2 && aItem.EfFees2 > 0);
                WasFees3 = WasFees3 || (!aItem.IsDisabled3 && aItem.EfFees3 > 0);
                WasBase1 = WasBase1 || (!aItem.IsDisabled1 && aItem.EfBase1 > 0);
                WasBase2 = WasBase2 || (!aItem.IsDisabled2 && aItem.EfBase2 > 0);
                WasBase3 = WasBase3 || (!aItem.IsDisabled3 && aItem.EfBase3 > 0);
            }
        }

        /// <summary>
        /// Sums the base of the NR, ВЖНР and ВПНР records per month within one subdocument.
        /// CheckWasSum compares each monthly sum with fMrotLimit.
        /// </summary>
        private struct TNRSums
        {
            public bool WasAny;
            public decimal Sum1;
            public decimal Sum2;
            public decimal Sum3;
            public void Init()
            {
                WasAny = false;
                Sum1 = 0;
                Sum2 = 0;
                Sum3 = 0;
            }
        }

        #endregion

        /// <summary>
        /// Setup comes first, then the personal pass, then the section checks. The section checks
        /// depend on the summaries and flags that the personal pass fills.
        /// </summary>
        protected override void DoChecking()
        {
            fProgressBlock.SetAppearance(true, 1, 0);
            fProgressBlock.StopEnabled = true;
            fProgressBlock.Position = 0;

            // Without a period begin date no checks can run, so a CriticalError is thrown and the
            // check stops.
            if (Stuff.IsNullOrEmpty(fDoc.Period.BeginDate))
                throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");

            fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2026, false) as RootRec;

            fIsCorrection = fDoc.IsCorrection();


            // Period values come from the period year and the month of its end date. For a period
            // ending 2026-03-31, fCorrMonth is 3, fActualBeg is 2026-03-01 and fActualEnd is taken
            // from Stuff.EndOfMonth for March 2026.
            fCorrYear = fDoc.Period.Year;
            fCorrMonth = Stuff.Denull(fDoc.Period.EndDate).Month;
            fActualDate = new DateTime(fCorrYear, fCorrMonth, 1);
            fActualYear = fCorrYear;
            fActualMonth = fCorrMonth;
            fActualBeg = new DateTime(fCorrYear, fCorrMonth, 1);
            fActualEnd = Stuff.EndOfMonth(fCorrYear, fCorrMonth);

            fMrot = PfrRatesDicts.GetMrot(fCorrYear);
            fMrotLimit = 1.5M * fMrot;
            fHasNV = false;
            fHasNonZeroFees = false;

            // Called before CheckPersonalRecords, which runs the per-employee INN and SNILS
            // checks.
            InitInnSnilsUniqueChecking();

            CheckPersonalRecords();

            CheckSections12();
        }

        /// <summary>
        /// Проверка сведений о персонифицированном учете, нарастающий итог
        /// </summary>
        private void CheckPersonalRecords() 
        {
            // The summaries are cleared so that a repeated run does not add to the totals of an
            // earlier one.
            fMainRecs3.Clear();
            fAddRecs3.Clear();
            // Supplies the document context and year corrections for each row's DocID, which is
            // needed when AllCorrs rows come from several documents.
            var xDocInfoCache = new CalcDocInfoCache();

            OiDataTable xData = null;
            OiDataColumn xIDColumn = null;
            OiDataColumn xPersonIDColumn = null;
            OiDataColumn xSubDocTypeColumn = null;
            OiDataColumn xDocIDColumn = null;

            // OnlyCurrent queries by DbNo and the "main" volume and keeps only RsvData2026
            // subdocuments; its rows have no DocID column. AllCorrs queries by document ID and
            // also reads DocID, so a row may belong to another document.
            if (fCheckType == CheckType.OnlyCurrent) {
                xData = WcfPfrDocQueries.GetSubdocsList_Solo(fDoc.DbNo, fDocContext.FindVolumeByCode("main"), new List<PfrSubDocType> { PfrSubDocType.RsvData2026 }, false);
                xIDColumn = xData.FindColumn("ID");
                xPersonIDColumn = xData.FindColumn("PersonID");
                xSubDocTypeColumn = xData.FindColumn("SubdocType");
            } else if (fCheckType == CheckType.AllCorrs) {
                xData = WcfPfrFormQueries.Rsv2026_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
                xIDColumn = xData.FindColumn("ID");
                xPersonIDColumn = xData.FindColumn("PersonID");
                xSubDocTypeColumn = xData.FindColumn("SubdocType");
                xDocIDColumn = xData.FindColumn("DocID");
            } else {
                return;
            }

            foreach (var xRow in xData.Rows) {
                long xSubDocID;
                Guid? xPersonID;
                PfrSubDocType xSubDocType;
                Guid xDocID;
                bool isCurrentDocument;
                // Under OnlyCurrent every row belongs to the checked document. Under AllCorrs a
                // row counts as current only when its DocID equals fDoc.ID.
                if (fCheckType == CheckType.OnlyCurrent) {
                    xSubDocID = xRow.GetInt64(xIDColumn);
                    xPersonID = xRow.GetNuGuid(xPersonIDColumn);
                    xSubDocType = (PfrSubDocType)xRow.GetInt32(xSubDocTypeColumn);
                    xDocID = fDoc.ID;
                    isCurrentDocument = true;
                } else if (fCheckType == CheckType.AllCorrs) {
                    xSubDocID = xRow.GetInt64(xIDColumn);
                    xPersonID = xRow.GetNuGuid(xPersonIDColumn);
                    xSubDocType = (PfrSubDocType)xRow.GetInt32(xSubDocTypeColumn);
                    xDocID = xRow.GetGuid(xDocIDColumn);
                    isCurrentDocument = xDocID == fDoc.ID;
                } else {
                    return;
                }

                // Only RsvData2026 rows are loaded; any other row just has the current-subdocument
                // state reset.
                if (xSubDocType == PfrSubDocType.RsvData2026) {
                    var xOtherDocInfo = xDocInfoCache.GetDocInfo(xDocID);
                    var xOtherDocRec = xOtherDocInfo.DocContext.ReadSubDoc(xSubDocID, false) as RootRec;
                    fRec = xOtherDocRec;
                    // Makes this subdocument and person the current ones before its checks run.
                    // UnsetCurrentSubDoc at the end of each row undoes this; a null person ID is
                    // passed through Stuff.Denull.
                    SetCurentSubDoc(xSubDocID, Stuff.Denull(xPersonID), xOtherDocRec);

                    // Recalculates the subdocument with its document's year corrections before any
                    // Ef* amount is read, so the summaries and checks use the recalculated values.
                    xOtherDocRec.RecalcOnLoad(false, xOtherDocInfo.YearDocCorrections);

                    // Every subdocument contributes to the summaries, whether or not it belongs to
                    // the checked document. Only subdocuments of the current document get the
                    // personal-data and fee checks.
                    AddToSummary3(xOtherDocRec);

                    if (isCurrentDocument) {
                        CheckPersonData3(xOtherDocRec);
                        CheckFees3(xOtherDocRec);
                    }
                }

                fRec = null;
                UnsetCurrentSubDoc();
            }

            fRec = null;
            UnsetCurrentSubDoc();
        }


        /// <summary>
        /// Cancelling subdocuments in a correction are skipped. Otherwise each main-rate record's
        /// Ef* amounts are added into the summary entry for its code, and the total is rounded
        /// after every addition. For example, two НР records with Fees1 of 1000.00 and 500.50 leave
        /// the НР entry at Fees1 1500.50.
        /// </summary>
        private void AddToSummary3(RootRec aRec)
        {
            CalcRec xPeriodSum = null;

            bool xIsCancelling = fIsCorrection && aRec.IsCancelling;
            if (xIsCancelling)
                return;

            foreach (var xRateRec in aRec.MainRecs) {
                xPeriodSum = fMainRecs3.GetValueDef(xRateRec.Code);
                if (xPeriodSum == null) {
                    xPeriodSum = new CalcRec();
                    xPeriodSum.Code = xRateRec.Code;
                    fMainRecs3.Add(xPeriodSum.Code ?? "", xPeriodSum);
                }
                xPeriodSum.Fees1 = RoundToCents(xPeriodSum.Fees1 + xRateRec.EfFees1);
                xPeriodSum.Fees2 = RoundToCents(xPeriodSum.Fees2 + xRateRec.EfFees2);
                xPeriodSum.Fees3 = RoundToCents(xPeriodSum.Fees3 + xRateRec.EfFees3);
                xPeriodSum.CivilFees1 = RoundToCents(xPeriodSum.CivilFees1 + xRateRec.EfCivilFees1);
                xPeriodSum.CivilFees2 = RoundToCents(xPeriodSum.CivilFees2 + xRateRec.EfCivilFees2);
                xPeriodSum.CivilFees3 = RoundToCents(xPeriodSum.CivilFees3 + xRateRec.EfCivilFees3);
                xPeriodSum.Base1 = RoundToCents(xPeriodSum.Base1 + xRateRec.EfBase1);
                xPeriodSum.Base2 = RoundToCents(xPeriodSum.Base2 + xRateRec.EfBase2);
                xPeriodSum.Base3 = RoundToCents(xPeriodSum.Base3 + xRateRec.EfBase3);
                xPeriodSum.CivilBase1 = RoundToCents(xPeriodSum.CivilBase1 + xRateRec.EfCivilBase1);
                xPeriodSum.CivilBase2 = RoundToCents(xPeriodSum.CivilBase2 + xRateRec.EfCivilBase2);
                xPeriodSum.CivilBase3 = RoundToCents(xPeriodSum.CivilBase3 + xRateRec.EfCivilBase3);
                xPeriodSum.Tax1 = RoundToCents(xPeriodSum.Tax1 + xRateRec.EfTax1);
                xPeriodSum.Tax2 = RoundToCents(xPeriodSum.Tax2 + xRateRec.EfTax2);
                xPeriodSum.Tax3 = RoundToCents(xPeriodSum.Tax3 + xRateRec.EfTax3);
            }

            // Additional-tariff records add their fees and taxes the same way. The monthly counts
            // use the raw Fees values rather than the Ef* ones and skip disabled months.
            foreach (var xRateRec in aRec.AddRecs) {
                xPeriodSum = fAddRecs3.GetValueDef(xRateRec.Code);
                if (xPeriodSum == null) {
                    xPeriodSum = new CalcRec();
                    xPeriodSum.Code = xRateRec.Code;
                    fAddRecs3.Add(xPeriodSum.Code ?? "", xPeriodSum);
                }
                xPeriodSum.Fees1 = RoundToCents(xPeriodSum.Fees1 + xRateRec.EfFees1);
                xPeriodSum.Fees2 = RoundToCents(xPeriodSum.Fees2 + xRateRec.EfFees2);
                xPeriodSum.Fees3 = RoundToCents(xPeriodSum.Fees3 + xRateRec.EfFees3);
                xPeriodSum.Tax1 = RoundToCents(xPeriodSum.Tax1 + xRateRec.EfTax1);
                xPeriodSum.Tax2 = RoundToCents(xPeriodSum.Tax2 + xRateRec.EfTax2);
                xPeriodSum.Tax3 = RoundToCents(xPeriodSum.Tax3 + xRateRec.EfTax3);
                if (!xRateRec.IsDisabled1 && xRateRec.Fees1 > 0)
                    xPeriodSum.Count1++;
                if (!xRateRec.IsDisabled2 && xRateRec.Fees2 > 0)
                    xPeriodSum.Count2++;
                if (!xRateRec.IsDisabled3 && xRateRec.Fees3 > 0)
                    xPeriodSum.Count3++;
            }
        }

        /// <summary>
        /// FIO needs at least a surname or a name, and SNILS and INN are checked without extra
        /// options. A missing birth date, citizenship, gender, document type or series and number
        /// each adds a warning, not an error.
        /// </summary>
        private void CheckPersonData3(RootRec aRec)
        {
            CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameOrNameRequired);
            CheckSnils(aRec.Snils, EnSnilsCheck.None);
            CheckInn(aRec.Inn, EnInnCheck.None);

            if (!aRec.BirthDate.HasValue)
                AddError(ErrorLevel.Warning, "Не указана дата рождения сотрудника.");

            if (Stuff.IsNullOrEmpty(aRec.CitizenshipID))
                AddError(ErrorLevel.Warning, "Не указано гражданство сотрудника.");

            if (aRec.Gender == BioGender.None)
                AddError(ErrorLevel.Warning, "Не указан пол сотрудника.");

            if (Stuff.IsNullOrEmpty(aRec.CertType))
                AddError(ErrorLevel.Warning, "Не указан вид документа, удостоверяющего личность сотрудника.");

            if (Stuff.IsNullOrEmpty(aRec.SeriesNumber))
                AddError(ErrorLevel.Warning, "Не указаны серия и номер удостоверения личности сотрудника.");
        }


        /// <summary>
        /// For every main-rate record, checks the tariff code and the non-negative amounts. When
        /// the subdocument is not AutoCalc, it recomputes the monthly taxes and compares them with
        /// the document. It also builds year totals, top-rate equivalent taxes and category-group
        /// flags. After the loop it checks the base and contribution limits, the group-to-NR rule,
        /// and the additional-tariff taxes.
        /// </summary>
        private void CheckFees3(RootRec aRec)
        {

            #region Доп. переменные и структуры
            // Sized 4 so that months 1 to 3 index it directly; slot 0 is unused. The array is
            // reused for every record and for the additional tariffs, so the auto-calc flags
            // decide whether its contents are valid.
            decimal[] xCalculatedTaxMonth = new decimal[4]; //исчисленные взносы за месяц
            decimal xBaseSum = 0;
            decimal xBasePastSum = 0;
            decimal xCalculatedNvSum = 0;
            decimal xCalculatedNvPastSum = 0;
            // Counts records with a positive rate. Each one adds one cent of tolerance to the
            // top-rate limit check, which allows for the rounding done per record.
            int xMainRecsCountHigherEstimateRate = 0;

            TNRSums xNRSums = new TNRSums();
            TWasSums xWasSumsOvech = new TWasSums();
            TWasSums xWasSumsIzen = new TWasSums();
            TWasSums xWasSumsIET = new TWasSums();
            TWasSums xWasSumsPens = new TWasSums();
            TWasSums xWasSumsTech = new TWasSums();
            TWasSums xWasSumsOther = new TWasSums();
            xNRSums.Init();
            xWasSumsOvech.Init();
            xWasSumsIzen.Init();
            xWasSumsIET.Init();
            xWasSumsPens.Init();
            xWasSumsTech.Init();
            xWasSumsOther.Init();

            #endregion

            // Cancelling subdocuments in a correction skip all fee checks, just as AddToSummary3
            // leaves them out of the summaries.
            bool xIsCancelling = fIsCorrection && aRec.IsCancelling;
            if (xIsCancelling) {
                return;
            }

            // The top rate for the year. A record is added directly to the top-rate totals when
            // its rate equals this value; otherwise its taxes are scaled by this value.
            decimal xTopTariff = RsvCalcCommon.GetTopEstimateRate(fActualYear);

            // With no main-rate records only a warning is added; the loop does nothing and all
            // totals stay zero.
            if (aRec.MainRecs.Count == 0)
                AddError(ErrorLevel.Warning, "Не указано ни одной категории застрахованного лица.", Place321());
            foreach (var xRateRec in aRec.MainRecs) {
                bool xIsAutoCalc = false;

                PfrRatesDicts.MainTariffInfo xMainTarif = PfrRatesDicts.GetMainTariff(xRateRec.Code, fActualYear);
                decimal xLowRate = xMainTarif.LowRate;
                decimal xFinalOpsRate = xMainTarif.FinalOpsRate;

                // An unknown or empty code only gets a warning. No expected taxes are computed, so
                // the monthly tax comparison is skipped for this record.
                if (xMainTarif.IsAbsent) {
                    if (Stuff.IsNullOrEmpty(xRateRec.Code))
                        AddError(ErrorLevel.Warning, "В одной из записей не указан код тарифа.", Place321());
                    else
                        AddError(ErrorLevel.Warning, "Неправильный или не действующий в отчетном периоде код основного тарифа (" + xRateRec.Code + ").");
                }
                else {
                    // Expected taxes are computed only for subdocuments that are not AutoCalc.
                    // They use the three Ef* bases plus BasePast, so each month's result is the
                    // cumulative product minus what came before. xIsAutoCalc then means the
                    // expected values in xCalculatedTaxMonth belong to this record.
                    if (!aRec.AutoCalc) {
                        PfrUtils.CalculateMonthChargesTwoply(xRateRec.EfBase1, xRateRec.EfBase2, xRateRec.EfBase3, xRateRec.BasePast,
                            xLowRate, xFinalOpsRate,
                            out xCalculatedTaxMonth[1], out xCalculatedTaxMonth[2], out xCalculatedTaxMonth[3]);
                        xIsAutoCalc = true;
                    }
                }

                bool isAnyMonthRecord = false;

                // Disabled months are skipped entirely. If all three are disabled, a warning is
                // added after the loop.
                for (int xMonth = 1; xMonth <= 3; xMonth++) {
                    bool xIsDisabled = xRateRec.GetIsDisabled(xMonth);

                    bool xWorks = !xIsDisabled;

                    if (xWorks) {
                        isAnyMonthRecord = true;

                        decimal xFees = xRateRec.GetEfFees(xMonth);
                        if (xFees < 0)
                            AddError(ErrorLevel.Error, "Сумма выплат и иных вознаграждений (стр.140) должна быть неотрицательной.", Place321(xRateRec, xMonth));
                        // Positive fees in any category raise fHasNonZeroFees, which
                        // CheckSections12 checks against the use of category НВ.
                        if (xFees > 0) // для контроля наличия внесений с тарифом НВ
                            fHasNonZeroFees = true;

                        if (xRateRec.GetEfCivilFees(xMonth) < 0)
                            AddError(ErrorLevel.Error, "Сумма выплат и иных вознаграждений ГПХ (стр.141) должна быть неотрицательной.", Place321(xRateRec, xMonth));

                        if (xRateRec.GetEfBase(xMonth) < 0)
                            AddError(ErrorLevel.Error, "База для исчисления СВ (стр.150) должна быть неотрицательной.", Place321(xRateRec, xMonth));

                        if (xRateRec.GetEfCivilBase(xMonth) < 0)
                            AddError(ErrorLevel.Error, "База для исчисления СВ ГПХ (стр.160) должна быть неотрицательной.", Place321(xRateRec, xMonth));

                        if (xRateRec.GetEfTax(xMonth) < 0)
                            AddError(ErrorLevel.Error, "Сумма исчисленных страховых взносов (стр.170) должна быть неотрицательной.", Place321(xRateRec, xMonth));

                        if (xIsAutoCalc) {
                            // The 0.0005 tolerance means any difference of one cent or more is an
                            // error. For example, a computed 2200.00 against 2200.01 in the
                            // document is reported.
                            if ((Math.Abs(xCalculatedTaxMonth[xMonth] - xRateRec.GetEfTax(xMonth)) > 0.0005M))
                                AddError(ErrorLevel.Error, "Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.170) = база в пределах..., всего (стр.150) * тариф (умножение нарастающим итогом). Должно быть: "
                                    + Stuff.FineMoneyString(xRateRec.GetEfBase(xMonth), -1000) + " * " + RateToString(xLowRate, xFinalOpsRate) + " = " + Stuff.FineMoneyString(xCalculatedTaxMonth[xMonth], -1000) + ". Значение в документе: "
                                    + xRateRec.GetEfTax(xMonth) + ".", Place321(xRateRec, xMonth));
                        }
                    }
                }

                if (!isAnyMonthRecord)
                    AddError(ErrorLevel.Warning, "Должна присутствовать хотя бы одна строка о начислениях за месяц.", Place321(xRateRec));

                // Bases are added for every record, whatever its tariff, and are checked against
                // the yearly income limit after the loop.
                xBaseSum += xRateRec.EfBase1 + xRateRec.EfBase2 + xRateRec.EfBase3;
                xBasePastSum += xRateRec.BasePast;
                // Converts taxes to the top rate. For example, with a top rate of 0.3 and a record
                // rate of 0.15, a tax of 1000 counts as 2000. A rate of 0.0001 or less adds
                // nothing, because dividing by it is not possible.
                if (xLowRate == xTopTariff) {
                    xCalculatedNvSum = RoundToCents(xCalculatedNvSum + xRateRec.EfTax1 + xRateRec.EfTax2 + xRateRec.EfTax3);
                    xCalculatedNvPastSum = RoundToCents(xCalculatedNvPastSum + xRateRec.TaxPast);
                }
                else if (xLowRate > 0.0001M) {
                    xCalculatedNvSum = RoundToCents(xCalculatedNvSum + (xRateRec.EfTax1 + xRateRec.EfTax2 + xRateRec.EfTax3) * xTopTariff / xLowRate);
                    xCalculatedNvPastSum = RoundToCents(xCalculatedNvPastSum + xRateRec.TaxPast * xTopTariff / xLowRate);
                }
                else {
                    // A zero-rate category adds no contributions to the top-rate totals.
                    xCalculatedNvSum = RoundToCents(xCalculatedNvSum);
                    xCalculatedNvPastSum = RoundToCents(xCalculatedNvPastSum);
                }

                if (xLowRate > 0.0001M)
                    xMainRecsCountHigherEstimateRate += 1;

                // Sorts the record into its category group. The NR codes add their bases to
                // xNRSums, the listed groups raise their flags, НВ sets fHasNV, and any other code
                // does not take part in the group rule.
                switch (xRateRec.Code) {
                    case "НР":
                    case "ВЖНР":
                    case "ВПНР":
                        xNRSums.WasAny = true;
                        xNRSums.Sum1 += xRateRec.EfBase1;
                        xNRSums.Sum2 += xRateRec.EfBase2;
                        xNRSums.Sum3 += xRateRec.EfBase3;
                        break;

                    case "ОВЭД":
                    case "ВЖОВ":
                    case "ВПОВ":
                        xWasSumsOvech.Reg(xRateRec);
                        break;

                    case "ИЦС":
                    case "ВЖЦС":
                    case "ВПЦС":
                        xWasSumsIzen.Reg(xRateRec);
                        break;
                    case "ИНТЦ":
                    case "ВЖТЦ":
                    case "ВПТЦ":
                        xWasSumsIET.Reg(xRateRec);
                        break;
                    case "ПО":
                    case "ВЖПО":
                    case "ВППО":
                        xWasSumsPens.Reg(xRateRec);
                        break;
                    case "ТЕХ":
                    case "ВЖТХ":
                    case "ВПТХ":
                        xWasSumsTech.Reg(xRateRec);
                        break;

                    case "ПВ":
                    case "ВЖПВ":
                    case "ВППВ":
                        xWasSumsOther.Reg(xRateRec);
                        break;
                    case "НВ":
                        fHasNV = true;
                        break;
                }


            }

            {
                // Base for the whole year to date, including BasePast, over all records. For
                // example, with a limit of 1,000,000, a current base of 300,000 plus a past base
                // of 800,000 is 1,100,000 and is reported.
                decimal xPfrIncomeLimit = PfrRatesDicts.GetPfrImcomeLimit(fActualYear);

                if (xBaseSum + xBasePastSum > xPfrIncomeLimit + 0.0005M) {
                    AddError(ErrorLevel.Error, "База для исчислений взносов ОПС в пределах предельной величины по всем категориям с начала года ("
                        + Stuff.FineMoneyString(xBaseSum + xBasePastSum, -1000)
                        + ") превышает предельную величину ("
                        + Stuff.FineMoneyString(xPfrIncomeLimit, -1000) + ").", Place321());
                }

                // The limit is the income limit times the top rate, rounded by Math.Round to whole
                // rubles. The tolerance is one cent per positive-rate record plus 0.0005. For
                // example, 1,000,000 × 0.3 = 300,000, and with three such records up to 300,000.03
                // passes.
                decimal xEstimateRateLimit = Math.Round(xPfrIncomeLimit * xTopTariff);
                if (xCalculatedNvSum + xCalculatedNvPastSum > xEstimateRateLimit + 0.01m * xMainRecsCountHigherEstimateRate + 0.0005M) {
                    AddError(ErrorLevel.Error, "Сумма исчисленных страховых взносов по всем категориям с начала года * "
                        + Stable.ToStringWithoutTrailingZeroes(xTopTariff * 100) + "% / ставку тарифа ("
                        + Stuff.FineMoneyString(xCalculatedNvSum + xCalculatedNvPastSum, -1000)
                        + ") превышает предельную величину ("
                        + Stuff.FineMoneyString(xEstimateRateLimit, -1000) + ").", Place321());

                }

                // Each category group found in this subdocument must be paired with NR records
                // whose monthly bases equal fMrotLimit.
                CheckWasSum("ОВЭД (ВЖОВ, ВПОВ)", ref xWasSumsOvech, ref xNRSums);
                CheckWasSum("ИЦС (ВЖЦС, ВПЦС)", ref xWasSumsIzen, ref xNRSums);
                CheckWasSum("ИНТЦ (ВЖТЦ, ВПТЦ)", ref xWasSumsIET, ref xNRSums);
                CheckWasSum("ПО (ВЖПО, ВППО)", ref xWasSumsPens, ref xNRSums);
                CheckWasSum("ТЕХ (ВЖТХ, ВПТХ)", ref xWasSumsTech, ref xNRSums);
                CheckWasSum("ПВ (ВЖПВ, ВППВ)", ref xWasSumsOther, ref xNRSums);


                // Additional-tariff records are checked like the main ones. An unknown code gives
                // a warning. Otherwise, when the subdocument is not AutoCalc, the taxes are
                // recomputed cumulatively from the Ef* fees plus FeesPast at a single rate and
                // compared for enabled months.
                foreach (var xRateRec in aRec.AddRecs) {

                    bool xHasAutoCalc = false;

                    PfrRatesDicts.AddTariffInfo xAddTarif = PfrRatesDicts.GetAddTariff(xRateRec.Code, fActualYear);
                    decimal xRate = xAddTarif.Rate;

                    if (xAddTarif.IsAbsent) {
                        if (Stuff.IsNullOrEmpty(xRateRec.Code))
                            AddError(ErrorLevel.Warning, "В одной из записей не указан код тарифа.", Place322());
                        else
                            AddError(ErrorLevel.Warning, "Неправильный или не действующий в отчетном периоде код дополнительного тарифа (" + xRateRec.Code + ").");
                    }
                    else {
                        if (!aRec.AutoCalc) {
                            PfrUtils.CalculateMonthCharges(xRateRec.EfFees1, xRateRec.EfFees2, xRateRec.EfFees3, xRateRec.FeesPast,
                                xRate, out xCalculatedTaxMonth[1], out xCalculatedTaxMonth[2], out xCalculatedTaxMonth[3]);
                            xHasAutoCalc = true;
                        }


                        for (int i = 1; i <= 3; i++) {
                            if (xHasAutoCalc && !xRateRec.GetIsDisabled(i)) {
                                if (Math.Abs(xCalculatedTaxMonth[i] - xRateRec.GetEfTax(i)) > 0.0005M)
                                    AddError(ErrorLevel.Error, "Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.200) = сумма выплат... (стр.210) * тариф (умножение нарастающим итогом). Должно быть: "
                                        + Stuff.FineMoneyString(xRateRec.GetEfFees(i), -1000) + " * " + (xRate * 100).ToString() + "% = " + Stuff.FineMoneyString(xCalculatedTaxMonth[i], -1000) + ". Значение в документе: "
                                        + Stuff.FineMoneyString(xRateRec.GetEfTax(i), -1000) + ".", Place322(xRateRec, i));
                            }

                        }
                    }
                }

            }

        }

        /// <summary>
        /// A final rate of 1 or 0 gives a single percentage. Any other value gives a product; for
        /// example, 0.1 and 0.5 give "10 % * 50 %".
        /// </summary>
        private string RateToString(decimal aRate, decimal aFinalRate = 1) 
        {
            if (aFinalRate == 1 || aFinalRate == 0)
                return Stable.ToStringWithoutTrailingZeroes(aRate * 100) + " %";
            return Stable.ToStringWithoutTrailingZeroes(aRate * 100) + " % * " + Stable.ToStringWithoutTrailingZeroes(aFinalRate * 100) + " %";
        }

        /// <summary>
        /// If the group appears without any NR record, an error is added. Otherwise, for each month
        /// where the group had both a positive fee and a positive base, the NR base sum must equal
        /// fMrotLimit within 0.0005. For example, with a limit of 30,000, an NR sum of 29,000 in
        /// month 2 is reported at Place321(2).
        /// </summary>
        private void CheckWasSum(string aTariffName, ref TWasSums aWasSums, ref TNRSums aNRSums)
        {
            if (aWasSums.WasAny) {
                if (!aNRSums.WasAny) {
                    AddError(ErrorLevel.Error, "Если указана категория " + aTariffName + ", то в этом же месяце должна быть указана категория НР (ВЖНР, ВПНР).", Place321());
                }
                else {
                    if (aWasSums.WasFees1 && aWasSums.WasBase1)
                        if (Math.Abs(aNRSums.Sum1 - fMrotLimit) > 0.0005M) {
                            AddError(ErrorLevel.Error, "Если указана категория " + aTariffName + ", то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна " + Stuff.FineMoneyString(fMrotLimit, -1000)
                                + " руб. (1.5*МРОТ). Имеющаяся сумма равна " + Stuff.FineMoneyString(aNRSums.Sum1, -1000) + " руб.", Place321(1));
                        }

                    if (aWasSums.WasFees2 && aWasSums.WasBase2)
                        if (Math.Abs(aNRSums.Sum2 - fMrotLimit) > 0.0005M) {
                            AddError(ErrorLevel.Error, "Если указана категория " + aTariffName + ", то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна " + Stuff.FineMoneyString(fMrotLimit, -1000)
                                + " руб. (1.5*МРОТ). Имеющаяся сумма равна " + Stuff.FineMoneyString(aNRSums.Sum2, -1000) + " руб.", Place321(2));
                        }

                    if (aWasSums.WasFees3 && aWasSums.WasBase3)
                        if (Math.Abs(aNRSums.Sum3 - fMrotLimit) > 0.0005M) {
                            AddError(ErrorLevel.Error, "Если указана категория " + aTariffName + ", то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна " + Stuff.FineMoneyString(fMrotLimit, -1000)
                                + " руб. (1.5*МРОТ). Имеющаяся сумма равна " + Stuff.FineMoneyString(aNRSums.Sum3, -1000) + " руб.", Place321(3));
                        }
                }
            }
        }

        /// <summary>
        /// Loads the KPR part before the section 1 checks read fKpr. An error is added when НВ
        /// appears together with positive fees anywhere in the checked document's subdocuments.
        /// </summary>
        private void CheckSections12()
        {
            EnsureKprPartLoaded();

            if (fHasNV && fHasNonZeroFees) {
                AddStdErrorSum("Раздел 3", ErrorLevel.Error, "В документе имеется и категория НВ, и ненулевые выплаты. Если имеются ненулевые выплаты, категория НВ не применяется.");
            }
            
            CheckSection_11();
            CheckSection_14();
            CheckSection_19();
        }


        /// <summary>
        /// Runs only when the document is not a correction or AllCorrs was used. For each group 1
        /// sheet with a tariff code, adds up the non-MD summary entries whose converted code
        /// contains that code. It then compares the monthly taxes, fees and base with the sheet,
        /// and finally compares the fee totals over all sheets.
        /// </summary>
        private void CheckSection_11()
        {
            int xRSecRow = 0;
            decimal xRSecValue = 0;
            decimal xRec33Value = 0;

            bool xHasAutoCalc = !fIsCorrection || fCheckType == CheckType.AllCorrs;

            int xKprSheetsCount = fKpr.GetSheetsCount(1);
            for (int xRSheetIndex = 0; xRSheetIndex < xKprSheetsCount; xRSheetIndex++) {
                string xTariffCode = fKpr.GetString("010000100002", xRSheetIndex, 0);
                if (!Stuff.IsNullOrEmpty(xTariffCode)) {
                    decimal xPeriodTariff;
                    decimal xEstimatePart;
                    RsvCalcCommon.GetRsvRateValueByTariffCode2026(xTariffCode, fActualYear, out xPeriodTariff, out xEstimatePart);
                    if (xHasAutoCalc) {
                        decimal[] xSecFees = new decimal[4];
                        decimal[] xSecBase = new decimal[4];
                        decimal[] xRecTal = new decimal[4];
                        foreach (CalcRec xMainRec in fMainRecs3.Values) {
                            if (PfrRatesDicts.IsMD(xMainRec.Code))
                                continue;
                            if (RsvCalcCommon.ConvertMainRateToRateCode2026(xMainRec.Code, fActualYear).Contains(xTariffCode)) {
                                xSecFees[1] += xMainRec.Fees1;
                                xSecFees[2] += xMainRec.Fees2;
                                xSecFees[3] += xMainRec.Fees3;
                                xSecBase[1] += xMainRec.Base1;
                                xSecBase[2] += xMainRec.Base2;
                                xSecBase[3] += xMainRec.Base3;
                                xRecTal[1] += xMainRec.Tax1;
                                xRecTal[2] += xMainRec.Tax2;
                                xRecTal[3] += xMainRec.Tax3;
                            }
                        }
                        for (int xMonth = 1; xMonth <= 3; xMonth++) {
                            // Month 1 to 3 maps to rows 5 to 7. Column 16 is compared with the
                            // summed taxes, column 9 with the fees, and the difference of columns
                            // 11 and 13 with the base.
                            xRSecRow = xMonth + 4;
                            xRSecValue = fKpr.GetMoney(1, 16, xRSecRow, xRSheetIndex, 0, 0);
                            xRec33Value = xRecTal[xMonth];
                            if (Math.Abs(xRec33Value - xRSecValue) > 0.0005M) {
                                AddStdErrorSum(Place11(), ErrorLevel.Warning, "Сумма страховых взносов за "
                                    + xMonth.ToString() + "-й месяц согласно разделу 3 (" + Stuff.FineMoneyString(xRec33Value, -1000)
                                    + ") не совпадает с указанной (" + Stuff.FineMoneyString(xRSecValue, -1000) + ").",
                                    Place1Sheet(xRSheetIndex, xTariffCode), "061", "0.1." + xMonth.ToString(), xRec33Value, "=", xRSecValue);
                            }
                        }
                        for (int xMonth = 1; xMonth <= 3; xMonth++) {
                            xRSecRow = xMonth + 4;
                            xRSecValue = fKpr.GetMoney(1, 9, xRSecRow, xRSheetIndex, 0, 0);
                            xRec33Value = xSecFees[xMonth];
                            if (Math.Abs(xRec33Value - xRSecValue) > 0.0005M) {
                                AddStdErrorSum(Place11(), ErrorLevel.Warning, "Сумма выплат и вознаграждений за "
                                    + xMonth.ToString() + "-й месяц согласно разделу 3 стр.140 (" + Stuff.FineMoneyString(xRec33Value, -1000)
                                    + ") не совпадает с указанной (" + Stuff.FineMoneyString(xRSecValue, -1000) + ").", Place1Sheet(xRSheetIndex, xTariffCode), "030", null, xRec33Value, "=", xRSecValue);
                            }
                        }

                        for (int xMonth = 1; xMonth <= 3; xMonth++) {
                            xRSecRow = xMonth + 4;
                            xRSecValue = fKpr.GetMoney(1, 11, xRSecRow, xRSheetIndex, 0, 0);
                            xRec33Value = fKpr.GetMoney(1, 13, xRSecRow, xRSheetIndex, 0, 0);
                            // The summed base must equal column 11 minus column 13. For example,
                            // 500,000 minus 20,000 requires a summary base of 480,000.
                            if (Math.Abs(xSecBase[xMonth] - (xRSecValue - xRec33Value)) > 0.0005M) {
                                AddStdErrorSum(Place11(), ErrorLevel.Warning,
                                    "Для " + xMonth.ToString() + "-го месяца не соблюдается контрольное соотношение: Сумма (гр.2 (3, 4) стр.050 - гр.2 (3, 4) стр.051) = Сумма стр.150 р.3. " +
                                    "Сумма стр.150 р.3 = " + Stuff.FineMoneyString(xSecBase[xMonth], -1000) + "; " +
                                      "стр.050 - стр.051 = "  + Stuff.FineMoneyString(xRSecValue, -1000) + " - " + Stuff.FineMoneyString(xRec33Value, -1000)
                                      + " = " + Stuff.FineMoneyString(xRSecValue - xRec33Value, -1000) + ".", Place1Sheet(xRSheetIndex, xTariffCode), "050, 051", "1." + (295 + xMonth - 1).ToString(), xSecBase[xMonth], "=", xRSecValue - xRec33Value);
                            }
                        }
                    }
                }
            }
            // Rows 5 to 7 of column 9 are summed over every group 1 sheet, including sheets with
            // an empty tariff code that the loop above skips. The result is compared with the
            // non-MD fees for all three months; both sides are rounded first.
            if (xHasAutoCalc) {
                decimal xRec33Value1 = RoundToCents(fMainRecs3.Values.Where(x => !PfrRatesDicts.IsMD(x.Code)).Sum(x => x.Fees1 + x.Fees2 + x.Fees3));
                decimal xRec33Value2 = 0;
                for (int xRSheetIndex = 0; xRSheetIndex < xKprSheetsCount; xRSheetIndex++) {
                    xRec33Value2 += fKpr.GetMoney(1, 9, 5, xRSheetIndex, 0, 0);
                    xRec33Value2 += fKpr.GetMoney(1, 9, 6, xRSheetIndex, 0, 0);
                    xRec33Value2 += fKpr.GetMoney(1, 9, 7, xRSheetIndex, 0, 0);
                }
                xRec33Value2 = RoundToCents(xRec33Value2);
                if (Math.Abs(xRec33Value1 - xRec33Value2) > 0.0005M) {
                    AddStdErrorSum(Place11(), ErrorLevel.Warning,
                        "Не соблюдается контрольное соотношение: Подраздел 1 " +
                        "Сумма по всем значениям ст. 030 гр. (2+3+4) = " +
                        "Сумма ст. 140 (1+2+3 месяц) р. 3 СВ. Сумма по п/р 1: " + Stuff.FineMoneyString(xRec33Value2, -1000) +
                        ", сумма по р.3: " + Stuff.FineMoneyString(xRec33Value1, -1000) + ".", null, "030", "1.311",
                        xRec33Value2, "=", xRec33Value1);
                }
            }
        }

        /// <summary>
        /// Looks only at group 31 sheets with tariff code "01" whose flag cell holds "1". Their
        /// column 20 taxes are compared per month with the MD summary entries. The method stops at
        /// the first such sheet: it returns after the comparison, or breaks without comparing when
        /// the auto-calc condition is false.
        /// </summary>
        private void CheckSection_14()
        {
            int xRSecRow = 0;
            decimal xRSecValue = 0;
            decimal xRec33Value = 0;

            bool xHasAutoCalc = !fIsCorrection || fCheckType == CheckType.AllCorrs;

            int xKprSheetsCount = fKpr.GetSheetsCount(31);
            for (int xRSheetIndex = 0; xRSheetIndex < xKprSheetsCount; xRSheetIndex++) {
                string xTariffCode = fKpr.GetString("310000100002", xRSheetIndex, 0);
                bool xDeclaredInRecord18 = fKpr.GetString("310000300002", xRSheetIndex, 0) == "1";
                if (xTariffCode != "01")
                    continue; // МД только с тарифом 01, 
                if (!xDeclaredInRecord18)
                    continue; // МД в разделе 3
                decimal xPeriodTariff;
                decimal xEstimatePart;
                RsvCalcCommon.GetRsvRateValueByTariffCode2026(xTariffCode, fActualYear, out xPeriodTariff, out xEstimatePart);
                if (!xHasAutoCalc)
                    break;
                decimal[] xSecFees = new decimal[4];
                decimal[] xSecBase = new decimal[4];
                decimal[] xRecTal = new decimal[4];
                foreach (CalcRec xMainRec in fMainRecs3.Values) {
                    if (!PfrRatesDicts.IsMD(xMainRec.Code))
                        continue;
                    if (RsvCalcCommon.ConvertMainRateToRateCode2026(xMainRec.Code, fActualYear).Contains(xTariffCode)) {
                        xSecFees[1] += xMainRec.Fees1;
                        xSecFees[2] += xMainRec.Fees2;
                        xSecFees[3] += xMainRec.Fees3;
                        xSecBase[1] += xMainRec.Base1;
                        xSecBase[2] += xMainRec.Base2;
                        xSecBase[3] += xMainRec.Base3;
                        xRecTal[1] += xMainRec.Tax1;
                        xRecTal[2] += xMainRec.Tax2;
                        xRecTal[3] += xMainRec.Tax3;
                    }
                }
                for (int xMonth = 1; xMonth <= 3; xMonth++) {
                    xRSecRow = xMonth + 4;
                    xRSecValue = fKpr.GetMoney(31, 20, xRSecRow, xRSheetIndex, 0, 0);
                    xRec33Value = xRecTal[xMonth];
                    if (Math.Abs(xRec33Value - xRSecValue) > 0.0005M) {
                        AddStdErrorSum(Place14(), ErrorLevel.Warning, "Сумма страховых взносов за "
                            + xMonth.ToString() + "-й месяц согласно разделу 3 с категорией МД (" +
                            Stuff.FineMoneyString(xRec33Value, -1000)
                            + ") не совпадает с указанной ("
                            + Stuff.FineMoneyString(xRSecValue, -1000) + ").",
                            Stuff.Combine(Place1Sheet(xRSheetIndex, xTariffCode), ", ", "002=1"),
                            "061", null, xRec33Value, "=", xRSecValue);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// When allowed, sums the group 4 cells per month across all sheets. The first set of cells
        /// is compared with the additional-tariff fees and the second with the additional-tariff
        /// taxes. The 0.015 tolerance lets a one-cent difference pass, while two cents are
        /// reported.
        /// </summary>
        private void CheckSection_19()
        {
            bool xHasAutoCalc = !fIsCorrection || fCheckType == CheckType.AllCorrs;
            decimal[] xSecFees = new decimal[4];
            decimal[] xSecBase = new decimal[4];
            decimal[] xAddRecFees = new decimal[4];
            decimal[] xAddRecTal = new decimal[4];
            if (xHasAutoCalc) {
                int xKprSheetsCount = fKpr.GetSheetsCount(4);
                for (int xRSheetIndex = 0; xRSheetIndex < xKprSheetsCount; xRSheetIndex++) {
                    xSecFees[1] += fKpr.GetMoney("040000900005", xRSheetIndex, 0);
                    xSecFees[2] += fKpr.GetMoney("040000900006", xRSheetIndex, 0);
                    xSecFees[3] += fKpr.GetMoney("040000900007", xRSheetIndex, 0);
                    xSecBase[1] += fKpr.GetMoney("040001100005", xRSheetIndex, 0);
                    xSecBase[2] += fKpr.GetMoney("040001100006", xRSheetIndex, 0);
                    xSecBase[3] += fKpr.GetMoney("040001100007", xRSheetIndex, 0);
                }
                foreach (CalcRec xAddRec in fAddRecs3.Values) {
                    xAddRecFees[1] += xAddRec.Fees1;
                    xAddRecFees[2] += xAddRec.Fees2;
                    xAddRecFees[3] += xAddRec.Fees3;
                    xAddRecTal[1] += xAddRec.Tax1;
                    xAddRecTal[2] += xAddRec.Tax2;
                    xAddRecTal[3] += xAddRec.Tax3;
                }
                for (int xMonth = 1; xMonth <= 3; xMonth++) {
                    if (Math.Abs(xSecFees[xMonth] - xAddRecFees[xMonth]) > 0.015M) {
                        AddStdErrorSum(Place19(), ErrorLevel.Error, "Для " + xMonth.ToString() + "-го месяца не соблюдается контрольное соотношение: " +
                            "сумма по строкам 040 (гр.2, 3, 4) всех листов подраздела 2 р.1 = " +
                            "Сумма выплат и вознаграждений (стр.200) (1, 2, 3 месяц) из Раздела 3.2.2. " +
                            "В указанном месяце сумма по строкам 040 подраздела 2 = " + Stuff.FineMoneyString(xSecFees[xMonth], -1000)
                            + "; сумма по строкам 200 3.2.2 = " + Stuff.FineMoneyString(xAddRecFees[xMonth], -1000)
                            + ".", null, "040", "1." + (298 + xMonth).ToString(),
                            xSecFees[xMonth], "=", xAddRecFees[xMonth]);
                    }
                }
                for (int xMonth = 1; xMonth <= 3; xMonth++) {
                    if (Math.Abs(xSecBase[xMonth] - xAddRecTal[xMonth]) > 0.015M) {
                        AddStdErrorSum(Place19(), ErrorLevel.Error, "Для " + xMonth.ToString() + "-го месяца не соблюдается контрольное соотношение: " +
                            "сумма по строкам 050 (гр.2, 3, 4) всех листов подраздела 2 р.1 = " +
                            "Сумма выплат и вознаграждений (стр.210) (1, 2, 3 месяц) из Раздела 3.2.2. " +
                            "В указанном месяце сумма по строкам 050 подраздела 2 = " + Stuff.FineMoneyString(xSecBase[xMonth], -1000)
                            + "; сумма по строкам 210 3.2.2 = " + Stuff.FineMoneyString(xAddRecTal[xMonth], -1000)
                            + ".", null, "050", "0.2."+xMonth.ToString(), xSecBase[xMonth], "=", xAddRecTal[xMonth]);
                    }
                }
            }
        }




    }

}
