/*
 * Checks one 2025 insurance contributions report. DoChecking fixes the reporting month and the
 * 1.5×MROT limit, then calls CheckPersonalRecords and CheckSections12 in that order.
 * CheckPersonalRecords loads each employee's section 3 subdocument and adds every non-cancelling
 * one to per-tariff totals in fMainRecs3 and fAddRecs3. It also runs the per-person and per-fee
 * checks, but only on records of the checked document. CheckSections12 then compares those totals
 * with the section 1 sheets in fKpr, so fHasNV, fHasNonZeroFees and both summaries must already be
 * filled when it runs.
 */
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2025 {

    internal partial class Check_Rsv_2025 : PfrCheckBase {

        /// <summary>
        /// Entry point of the check. Each later step relies on the period-derived fields set here,
        /// so the steps must keep this order.
        /// </summary>
        protected override void DoChecking() {
            fProgressBlock.SetAppearance(true, 1, 0);
            fProgressBlock.StopEnabled = true;
            fProgressBlock.Position = 0;

            // Without a period start date no reporting month can be derived, so the whole check
            // stops with a critical error.
            if (fDoc.Period.BeginDate.IsNullOrEmpty())
                throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");

            // The `as` cast leaves fOptRec null when the options subdocument is missing or is not
            // a RootRec.
            fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2025, false) as RootRec;

            fIsCorrection = fDoc.IsCorrection();

            // The reporting month is the month of the period's end date, so a quarter ending in
            // its third month gives month 3. The "actual" year, month and date range all come from
            // that month.
            fCorrYear = fDoc.Period.Year;
            fCorrMonth = fDoc.Period.EndDate.Denull().Month;
            fActualDate = new DateTime(fCorrYear, fCorrMonth, 1);
            fActualYear = fCorrYear;
            fActualMonth = fCorrMonth;
            fActualBeg = new DateTime(fCorrYear, fCorrMonth, 1);
            fActualEnd = Stuff.EndOfMonth(fCorrYear, fCorrMonth);

            // fMrotLimit is 1.5 × MROT for the report year, for example 30000 when MROT is 20000.
            // CheckWasSum requires the НР base for a month to equal it.
            fMrot = Dicts.PfrRatesDicts.GetMrot(fCorrYear);
            fMrotLimit = 1.5m * fMrot;

            // CheckFees3 only ever sets these flags to true, so they must be reset here before any
            // record is read.
            fHasNV = false;
            fHasNonZeroFees = false;

            InitInnSnilsUniqueChecking();

            // Personal records go first because they fill the summaries and flags that
            // CheckSections12 reads.
            CheckPersonalRecords();
            CheckSections12();
        }


        /// <summary>
        /// Decides which subdocuments CheckPersonalRecords reads. None makes it return before
        /// loading anything. OnlyCurrent reads only the checked document. AllCorrs reads all actual
        /// subdocuments, including those of other documents, so section 1 can be matched against
        /// full totals.
        /// </summary>
        public enum CheckType {
            None,
            OnlyCurrent,
            AllCorrs,
        }
        /// <summary>
        /// Default scope for a check run.
        /// </summary>
        CheckType fCheckType = CheckType.OnlyCurrent;


        // расчетные записи для проверки сумм
        Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
        /// <summary>
        /// Totals per tariff code built by AddToSummary3. The main records feed CheckSection_11 and
        /// CheckSection_14, and the additional records feed CheckSection_19. A null code is stored
        /// under the empty-string key.
        /// </summary>
        Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();

        /// <summary>
        /// Reads the list of 3.2 subdocuments for the chosen scope and loads each RsvData2025 one.
        /// Every record is added to the summaries. Person and fee checks run only for rows whose
        /// document is the checked one.
        /// </summary>
        void CheckPersonalRecords() {
            // собираем алгоритм получения списка ID 3.2.1 и 3.2.2
            OiDataTable tab = null;
            OiDataColumn col_ID = null;
            OiDataColumn col_PersonID = null;
            OiDataColumn col_SubDocType = null;
            OiDataColumn col_DocID = null;
            OiDataColumn col_DbNum = null;

            // в любом случае очищаем собираемые записи
            fMainRecs3.Clear();
            // Clearing first means a repeated run does not add the same amounts twice.
            fAddRecs3.Clear();

            // A single cache serves every row of the pass and is asked for each row's document by
            // its ID.
            var cache = new Common.CalcDocInfoCache();

            if (fCheckType == CheckType.OnlyCurrent) {
                // The current-document query returns only ID, PersonID and SubdocType, so the
                // document ID comes from fDoc below.
                tab = WcfPfrDocQueries.GetSubdocsList_Solo(fDoc.DbNo, fDocContext.FindVolumeByCode("main"), new List<PfrSubDocType> { PfrSubDocType.RsvData2025 }, false);
                // ID	PersonID	SubdocType
                col_ID = tab.FindColumn("ID");
                col_PersonID = tab.FindColumn("PersonID");
                col_SubDocType = tab.FindColumn("SubdocType");
            }
            else if (fCheckType == CheckType.AllCorrs) {
                // The all-corrections query also returns DocID and DbNum, which tell which
                // document each row belongs to.
                tab = WcfPfrFormQueries.Rsv2025_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
                // ID	PersonID	SubdocType	DocID	DbNum
                col_ID = tab.FindColumn("ID");
                col_PersonID = tab.FindColumn("PersonID");
                col_SubDocType = tab.FindColumn("SubdocType");
                col_DocID = tab.FindColumn("DocID");
                col_DbNum = tab.FindColumn("DbNum");
            }
            else
                return;


            var nI = tab.RowCount;

            foreach (var row in tab.Rows) {

                // определяем ID, PersonID и SubdocType
                long subdoc_id;
                Guid? person_id;
                PfrSubDocType subdocType;
                Guid doc_id;
                bool isMainDoc;
                // Both branches fill the same locals. Only the document ID and the main-document
                // flag differ between them.
                if (fCheckType == CheckType.OnlyCurrent) {
                    subdoc_id = row.GetInt64(col_ID);
                    person_id = row.GetNuGuid(col_PersonID);
                    subdocType = (PfrSubDocType)row.GetInt32(col_SubDocType);
                    doc_id = fDoc.ID;
                    var db_num = fDoc.DbNo;
                    isMainDoc = true;
                }
                else if (fCheckType == CheckType.AllCorrs) {
                    subdoc_id = row.GetInt64(col_ID);
                    person_id = row.GetNuGuid(col_PersonID);
                    subdocType = (PfrSubDocType)row.GetInt32(col_SubDocType);
                    doc_id = row.GetGuid(col_DocID);
                    var db_num = row.GetString(col_DbNum);
                    // Rows from other documents only add to the summaries. They are not checked
                    // person by person.
                    isMainDoc = doc_id == fDoc.ID;
                }
                else
                    return;

                // Rows of any other subdocument type go straight to the cleanup at the end of the
                // loop body.
                if (subdocType == PfrSubDocType.RsvData2025) {
                    // получаем dic
                    var dic = cache.GetDocInfo(doc_id);

                    // The record becomes fRec and the current subdocument before it is
                    // recalculated and checked. It is recalculated with its own document's year
                    // corrections before its sums are added.
                    var vol1 = dic.DocContext.ReadSubDoc(subdoc_id, false) as RootRec;
                    fRec = vol1;
                    SetCurentSubDoc(subdoc_id, person_id.Denull(), vol1);
                    vol1.RecalcOnLoad(false, dic.YearDocCorrections);

                    // не отмененные записи складываем в сводные отчетные
                    AddToSummary3(vol1);

                    // для не-корректировок, в том числе для случая полного анализа, проводим проверку
                    if (isMainDoc) {
                        // проверка ФИО, СНИЛС и ИНН
                        CheckPersonData3(vol1);

                        CheckFees3(vol1);
                    }
                }

                // The current record is cleared after every row, and again after the loop in case
                // the loop left early through its else branch.
                fRec = null;
                UnsetCurrentSubDoc();
            }//for tab.Rows.Count

            fRec = null;
            UnsetCurrentSubDoc();
        }

        /// <summary>
        /// Adds one employee's record to the per-code totals. In a correction, a cancelling record
        /// adds nothing. Each sum is rounded after every addition, so two НР records with Fees1 of
        /// 1000 and 2000 give an НР total of 3000.
        /// </summary>
        void AddToSummary3(RootRec aRec) {
            var rrec = default(CalcRec);
            var cancelling = fIsCorrection && aRec.IsCancelling;
            if (cancelling)
                return;

            foreach (var mr in aRec.MainRecs) {
                rrec = fMainRecs3.GetValueDef(mr.Code);
                if (rrec == null) {
                    rrec = new CalcRec();
                    rrec.Code = mr.Code;
                    // The accumulator is created the first time a code is seen and then reused for
                    // later employees with the same code.
                    fMainRecs3.Add(rrec.Code ?? "", rrec);
                }

                rrec.Fees1 = RoundToCents(rrec.Fees1 + mr.Fees1);
                rrec.Fees2 = RoundToCents(rrec.Fees2 + mr.Fees2);
                rrec.Fees3 = RoundToCents(rrec.Fees3 + mr.Fees3);
                rrec.CivilFees1 = RoundToCents(rrec.CivilFees1 + mr.CivilFees1);
                rrec.CivilFees2 = RoundToCents(rrec.CivilFees2 + mr.CivilFees2);
                rrec.CivilFees3 = RoundToCents(rrec.CivilFees3 + mr.CivilFees3);
                rrec.Base1 = RoundToCents(rrec.Base1 + mr.Base1);
                rrec.Base2 = RoundToCents(rrec.Base2 + mr.Base2);
                rrec.Base3 = RoundToCents(rrec.Base3 + mr.Base3);
                rrec.CivilBase1 = RoundToCents(rrec.CivilBase1 + mr.CivilBase1);
                rrec.CivilBase2 = RoundToCents(rrec.CivilBase2 + mr.CivilBase2);
                rrec.CivilBase3 = RoundToCents(rrec.CivilBase3 + mr.CivilBase3);
                rrec.Tax1 = RoundToCents(rrec.Tax1 + mr.Tax1);
                rrec.Tax2 = RoundToCents(rrec.Tax2 + mr.Tax2);
                rrec.Tax3 = RoundToCents(rrec.Tax3 + mr.Tax3);
            }
            foreach (var ar in aRec.AddRecs) {
                rrec = fAddRecs3.GetValueDef(ar.Code);
                if (rrec == null) {
                    rrec = new CalcRec();
                    rrec.Code = ar.Code;
                    fAddRecs3.Add(rrec.Code ?? "", rrec);
                }

                rrec.Fees1 = RoundToCents(rrec.Fees1 + ar.Fees1);
                rrec.Fees2 = RoundToCents(rrec.Fees2 + ar.Fees2);
                rrec.Fees3 = RoundToCents(rrec.Fees3 + ar.Fees3);
                rrec.Tax1 = RoundToCents(rrec.Tax1 + ar.Tax1);
                rrec.Tax2 = RoundToCents(rrec.Tax2 + ar.Tax2);
                rrec.Tax3 = RoundToCents(rrec.Tax3 + ar.Tax3);

                // The counts are employees per month whose additional-tariff fees are positive.
                // Zero and negative fees are not counted.
                if (ar.Fees1 > 0)
                    rrec.Count1++;
                if (ar.Fees2 > 0)
                    rrec.Count2++;
                if (ar.Fees3 > 0)
                    rrec.Count3++;
            }
        }

        /// <summary>
        /// Checks identity fields. FIO needs at least a surname or a name. A missing birth date,
        /// citizenship, gender, identity document type or series and number gives only a warning.
        /// </summary>
        void CheckPersonData3(RootRec aRec) {
            CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameOrNameRequired);

            // проверка валидности СНИЛС
            CheckSnils(aRec.Snils, EnSnilsCheck.None);

            // проверка валидности ИНН
            CheckInn(aRec.Inn, EnInnCheck.None);

            // дата рождения
            if (!aRec.BirthDate.HasValue)
                AddError(ErrorLevel.Warning, "Не указана дата рождения сотрудника.");

            // гражданство
            if (aRec.CitizenshipID.IsNullOrEmpty())
                AddError(ErrorLevel.Warning, "Не указано гражданство сотрудника.");

            // пол
            if (aRec.Gender == BioGender.None)
                AddError(ErrorLevel.Warning, "Не указан пол сотрудника.");

            // вид документа
            if (aRec.CertType.IsNullOrEmpty())
                AddError(ErrorLevel.Warning, "Не указан вид документа, удостоверяющего личность сотрудника.");

            // серия и номер документа
            if (aRec.SeriesNumber.IsNullOrEmpty())
                AddError(ErrorLevel.Warning, "Не указаны серия и номер удостоверения личности сотрудника.");
        }

        /// <summary>
        /// Checks one employee's 3.2.1 and 3.2.2: signs, that tax equals base times rate, the
        /// annual base and contribution limits, and the combinations of categories with НР. The
        /// calcCharges array has index 0 unused so months 1..3 map directly.
        /// </summary>
        void CheckFees3(RootRec aRec) {
            // The same array is reused for the 3.2.1 and 3.2.2 records. Its values are compared
            // only when tax_present shows that this record filled it.
            var calcCharges = new decimal[4];

            // A cancelling record in a correction is neither checked nor counted.
            var cancelling = fIsCorrection && aRec.IsCancelling;
            if (cancelling)
                return;

            // This rate is the base rate that every category's tax is scaled to for the annual
            // contribution limit check.
            var topEstimateRate = RsvCalcCommon.GetTopEstimateRate(fActualYear);

            // раздел 3.2.1
            if (aRec.MainRecs.Count == 0)
                AddError(ErrorLevel.Warning, "Не указано ни одной категории застрахованного лица.", Place321());

            // Running totals over all of this employee's main categories. The "past" totals cover
            // the part of the year before the reporting quarter.
            decimal base_sum = 0m;
            decimal base_past_sum = 0m;
            decimal tax_sum = 0m;
            decimal tax_past_sum = 0m;
            decimal tax_opsmax_sum = 0m;
            decimal tax_past_opsmax_sum = 0m;
            int count = 0;

            // nr_sums adds up the НР-group base per month. Each TWasSums tracks one category group
            // that requires НР in the same month.
            var nr_sums = new TNRSums();
            var wr_sums = new TWasSums();
            var vws_sums = new TWasSums();
            var ics_sums = new TWasSums();
            var intc_sums = new TWasSums();
            var po_sums = new TWasSums();
            var tex_sums = new TWasSums();

            nr_sums.Init();
            wr_sums.Init();
            vws_sums.Init();
            ics_sums.Init();
            po_sums.Init();
            tex_sums.Init();

            foreach (var rec in aRec.MainRecs) {
                var tax_present = false;

                // подбираем тариф
                var t = Dicts.PfrRatesDicts.GetMainTariff(rec.Code, fActualYear);
                decimal lowRate = t.LowRate;
                decimal finalOpsRate = t.FinalOpsRate;
                if (t.IsAbsent) {
                    if (rec.Code.IsNullOrEmpty())
                        AddError(ErrorLevel.Warning, "В одной из записей не указан код тарифа.", Place321());
                    else
                        AddError(ErrorLevel.Warning, "Неправильный или не действующий в отчетном периоде код основного тарифа (" + rec.Code + ").");
                }

                else {
                    // With AutoCalc on, the stored taxes are taken as they are. Otherwise the
                    // expected monthly taxes are computed from the three monthly bases and
                    // BasePast, using lowRate and finalOpsRate.
                    if (!aRec.AutoCalc) {
                        Utils.PfrUtils.CalculateMonthChargesTwoply(
                            rec.Base1, rec.Base2, rec.Base3, rec.BasePast,
                            lowRate,
                            finalOpsRate,
                            out calcCharges[1], out calcCharges[2], out calcCharges[3]
                        );
                        tax_present = true;
                    }
                }

                // Month indexes 1..3 match the calcCharges slots and the GetFees/GetBase/GetTax
                // month arguments.
                for (int i = 1; i <= 3; i++) {
                    // проверяем отрицательные суммы
                    if (rec.GetFees(i) < 0m)
                        AddError(ErrorLevel.Error, "Сумма выплат и иных вознаграждений (стр.140) должна быть неотрицательной.", Place321(rec, i));
                    // Any positive fee of any employee in the checked document sets this flag.
                    // CheckSections12 tests it together with the НВ flag.
                    if (rec.GetFees(i) > 0m)
                        fHasNonZeroFees = true;

                    if (rec.GetCivilFees(i) < 0)
                        AddError(ErrorLevel.Error, "Сумма выплат и иных вознаграждений ГПХ (стр.141) должна быть неотрицательной.", Place321(rec, i));

                    if (rec.GetBase(i) < 0m)
                        AddError(ErrorLevel.Error, "База для исчисления СВ (стр.150) должна быть неотрицательной.", Place321(rec, i));

                    if (rec.GetCivilBase(i) < 0)
                        AddError(ErrorLevel.Error, "База для исчисления СВ ГПХ (стр.160) должна быть неотрицательной.", Place321(rec, i));

                    if (rec.GetTax(i) < 0m)
                        AddError(ErrorLevel.Error, "Сумма исчисленных страховых взносов (стр.170) должна быть неотрицательной.", Place321(rec, i));

                    if (tax_present) {
                        // A difference of more than half a cent between the expected and the
                        // stored monthly tax is reported.
                        if (Math.Abs(calcCharges[i] - rec.GetTax(i)) > 0.005m)
                            AddError(ErrorLevel.Error,
                                "Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.170) = база в пределах..., всего (стр.150) * тариф (умножение нарастающим итогом). "
                                + "Должно быть: " + Stuff.FineMoneyString(rec.GetBase(i), -1000) + " * " + RateToString(lowRate, finalOpsRate) + " = " + Stuff.FineMoneyString(calcCharges[i], -1000)
                                + ". Значение в документе: " + rec.GetTax(i) + ".",
                                Place321(rec, i));
                    }
                }

                base_sum = base_sum + rec.Base1 + rec.Base2 + rec.Base3;
                base_past_sum = base_past_sum + rec.BasePast;
                tax_sum = tax_sum + rec.Tax1 + rec.Tax2 + rec.Tax3;
                tax_past_sum = tax_past_sum + rec.TaxPast;

                // Each category's tax is scaled to the top rate before it is added up. With a top
                // rate of 0.3 and a low rate of 0.15, a tax of 500 counts as 1000. A tax at the
                // top rate is added as it is.
                if (lowRate == topEstimateRate) {
                    tax_opsmax_sum = RoundToCents(tax_opsmax_sum + rec.Tax1 + rec.Tax2 + rec.Tax3);
                    tax_past_opsmax_sum = RoundToCents(tax_past_opsmax_sum + rec.TaxPast);
                }
                else if (lowRate > 0.0001m) {
                    tax_opsmax_sum = RoundToCents(tax_opsmax_sum + (rec.Tax1 + rec.Tax2 + rec.Tax3) * topEstimateRate / lowRate);
                    tax_past_opsmax_sum = RoundToCents(tax_past_opsmax_sum + rec.TaxPast * topEstimateRate / lowRate);
                }
                else {
                    // A category without a real rate adds nothing to the converted totals.
                    tax_opsmax_sum = RoundToCents(tax_opsmax_sum);
                    tax_past_opsmax_sum = RoundToCents(tax_past_opsmax_sum);
                }

                // Only categories with a real rate are counted. Each one adds one cent of
                // tolerance to the contribution limit check.
                if (lowRate > 0.0001m)
                    count++;

                // Categories are grouped by their base code and its ВЖ and ВП variants. НР adds to
                // the monthly bases, the other groups set presence flags, and НВ sets the
                // document-wide fHasNV flag.
                switch (rec.Code) {
                    case "НР":
                    case "ВЖНР":
                    case "ВПНР": {
                            nr_sums.WasAny = true;
                            nr_sums.Sum1 += rec.Base1;
                            nr_sums.Sum2 += rec.Base2;
                            nr_sums.Sum3 += rec.Base3;
                        }
                        break;

                    case "МС":
                    case "ВЖМС":
                    case "ВПМС":
                        wr_sums.Reg(rec);
                        break;

                    case "ОВЭД":
                    case "ВЖОВ":
                    case "ВПОВ":
                        vws_sums.Reg(rec);
                        break;

                    case "ИЦС":
                    case "ВЖЦС":
                    case "ВПЦС":
                        ics_sums.Reg(rec);
                        break;

                    case "ИНТЦ":
                    case "ВЖТЦ":
                    case "ВПТЦ":
                        intc_sums.Reg(rec);
                        break;

                    case "ПО":
                    case "ВЖПО":
                    case "ВППО":
                        po_sums.Reg(rec);
                        break;

                    case "ТЕХ":
                    case "ВЖТХ":
                    case "ВПТХ":
                        tex_sums.Reg(rec);
                        break;

                    case "НВ":
                        fHasNV = true;
                        break;

                }
            }

            // The base from the start of the year, over all categories, may not exceed the yearly
            // income limit by more than half a cent.
            var limit_pfr = Dicts.PfrRatesDicts.GetPfrImcomeLimit(fActualYear);

            if (base_sum + base_past_sum > limit_pfr + 0.005m)
                AddError(ErrorLevel.Error, "База для исчислений взносов ОПС в пределах предельной величины по всем категориям с начала года (" + Stuff.FineMoneyString(base_sum + base_past_sum, -1000) + ") превышает предельную величину (" + Stuff.FineMoneyString(limit_pfr, -1000) + ").", Place321());

            // The contribution limit is the income limit times the top rate, rounded to a whole
            // number with decimal banker's rounding. The tolerance is one cent per counted
            // category plus half a cent, so two categories allow 0.025 over the limit.
            var calc_limit = Math.Round(limit_pfr * topEstimateRate);
            if (tax_opsmax_sum + tax_past_opsmax_sum > calc_limit + 0.01m * count + 0.005m)
                AddError(ErrorLevel.Error, "Сумма исчисленных страховых взносов по всем категориям с начала года * " + Stable.ToStringWithoutTrailingZeroes(topEstimateRate * 100m) + "% / ставку тарифа (" + Stuff.FineMoneyString(tax_opsmax_sum + tax_past_opsmax_sum, -1000) + ") превышает предельную величину (" + Stuff.FineMoneyString(calc_limit, -1000) + ").", Place321());

            // Each group is checked against the same НР totals, and each failing group reports its
            // own error.
            CheckWasSum("МС (ВЖМС, ВПМС)", ref wr_sums, ref nr_sums);
            CheckWasSum("ОВЭД (ВЖОВ, ВПОВ)", ref vws_sums, ref nr_sums);
            CheckWasSum("ИЦС (ВЖЦС, ВПЦС)", ref ics_sums, ref nr_sums);
            CheckWasSum("ИНТЦ (ВЖТЦ, ВПТЦ)", ref intc_sums, ref nr_sums);
            CheckWasSum("ПО (ВЖПО, ВППО)", ref po_sums, ref nr_sums);
            CheckWasSum("ТЕХ (ВЖТХ, ВПТХ)", ref tex_sums, ref nr_sums);

            // раздел 3.2.2
            foreach (var rec in aRec.AddRecs) {
                var tax_present = false;

                // подбираем тариф
                var t = Dicts.PfrRatesDicts.GetAddTariff(rec.Code, fActualYear);
                decimal rate = t.Rate;
                if (t.IsAbsent) {
                    if (rec.Code.IsNullOrEmpty())
                        AddError(ErrorLevel.Warning, "В одной из записей не указан код тарифа.", Place322());
                    else
                        AddError(ErrorLevel.Warning, "Неправильный или не действующий в отчетном периоде код дополнительного тарифа (" + rec.Code + ").");
                }

                else {
                    if (!aRec.AutoCalc) {
                        // The expected taxes come from the monthly fees plus FeesPast, the fees
                        // before the quarter.
                        Utils.PfrUtils.CalculateMonthCharges(
                            rec.Fees1, rec.Fees2, rec.Fees3, rec.FeesPast,
                            rate,
                            out calcCharges[1], out calcCharges[2], out calcCharges[3]
                        );
                        tax_present = true;
                    }
                }

                for (int i = 1; i <= 3; i++) {
                    if (tax_present) {
                        // The same half-cent tolerance as in 3.2.1 applies to each month's
                        // additional tax.
                        if (Math.Abs(calcCharges[i] - rec.GetTax(i)) > 0.005m)
                            AddError(ErrorLevel.Error,
                                "Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.200) = сумма выплат... (стр.210) * тариф (умножение нарастающим итогом). "
                                + "Должно быть: " + Stuff.FineMoneyString(rec.GetFees(i), -1000) + " * " + (rate * 100m).ToString() + "% = " + Stuff.FineMoneyString(calcCharges[i], -1000)
                                + ". Значение в документе: " + Stuff.FineMoneyString(rec.GetTax(i), -1000) + ".",
                                Place322(rec, i));
                    }
                }
            }
        }

        /// <summary>
        /// These flags are gathered over all checked employees during CheckPersonalRecords and
        /// tested together in CheckSections12.
        /// </summary>
        bool fHasNV;
        bool fHasNonZeroFees;

        /// <summary>
        /// Formats rates as percentages for messages. A final rate of 1 or 0 shows only the main
        /// rate. Otherwise both are shown, so 0.3 and 0.5 give "30 % * 50 %".
        /// </summary>
        private string RateToString(decimal aRate, decimal aFinalRate = 1m) {
            if (aFinalRate == 1m || aFinalRate == 0m)
                return Stable.ToStringWithoutTrailingZeroes(aRate * 100m) + " %";
            else
                return Stable.ToStringWithoutTrailingZeroes(aRate * 100m) + " % * " + Stable.ToStringWithoutTrailingZeroes(aFinalRate * 100m) + " %";
        }

        // проверка выполнения обязательного соотношения между категориями МС (ВЖМС, ВПМС) и НР (ВЖНР, ВПНР)
        private void CheckWasSum(string aTariffName, ref TWasSums aWasSums, ref TNRSums aNRSums) {
            if (aWasSums.WasAny) {
                if (!aNRSums.WasAny) {
                    AddError(ErrorLevel.Error,
                        "Если указана категория " + aTariffName + ", то в этом же месяце должна быть указана категория НР (ВЖНР, ВПНР).", Place321()
                    );
                    return;
                }

                if (aWasSums.WasFees1 && aWasSums.WasBase1) {
                    if (Math.Abs(aNRSums.Sum1 - fMrotLimit) > 0.005m)
                        AddError(ErrorLevel.Error,
                            "Если указана категория " + aTariffName + ", то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна " + Stuff.FineMoneyString(fMrotLimit, -1000) + " руб. (1.5*МРОТ)."
                            + " Имеющаяся сумма равна " + Stuff.FineMoneyString(aNRSums.Sum1, -1000) + " руб.", Place321(1)
                        );
                }

                if (aWasSums.WasFees2 && aWasSums.WasBase2) {
                    if (Math.Abs(aNRSums.Sum2 - fMrotLimit) > 0.005m)
                        AddError(ErrorLevel.Error,
                            "Если указана категория " + aTariffName + ", то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна " + Stuff.FineMoneyString(fMrotLimit, -1000) + " руб. (1.5*МРОТ)."
                            + " Имеющаяся сумма равна " + Stuff.FineMoneyString(aNRSums.Sum2, -1000) + " руб.", Place321(2)
                        );
                }

                if (aWasSums.WasFees3 && aWasSums.WasBase3) {
                    if (Math.Abs(aNRSums.Sum3 - fMrotLimit) > 0.005m)
                        AddError(ErrorLevel.Error,
                            "Если указана категория " + aTariffName + ", то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна " + Stuff.FineMoneyString(fMrotLimit, -1000) + " руб. (1.5*МРОТ)."
                            + " Имеющаяся сумма равна " + Stuff.FineMoneyString(aNRSums.Sum3, -1000) + " руб.", Place321(3)
                        );
                }
            }
        }

        /// <summary>
        /// The book must be loaded before the section 1 comparisons read fKpr.
        /// </summary>
        void CheckSections12() {
            // загружаем книгу, если еще не загружена
            EnsureKprPartLoaded();

            if (fHasNV && fHasNonZeroFees)
                AddStdErrorSum("Раздел 3", ErrorLevel.Error, "В документе имеется и категория НВ, и ненулевые выплаты. Если имеются ненулевые выплаты, категория НВ не применяется.");

            // проверка раздела 1, подраздела 1 с разделом 3
            CheckSection_11();

            // проверка раздела 1, подраздела 4 с разделом 3
            CheckSection_14();

            // проверка раздела 1, подраздела 2 с разделом 3.2.2
            CheckSection_19();
        }
        /// <summary>
        /// Compares section 1 subsection 1 with the summed non-МД section 3 categories, sheet by
        /// sheet. fullan is false for a correction checked only on its own data, because its
        /// summaries then hold only part of the figures, and in that case no comparison is made.
        /// </summary>
        void CheckSection_11() {
            var col = 0;
            var val_kpr = 0m;
            var val_rep = 0m;

            var fullan = !fIsCorrection || fCheckType == CheckType.AllCorrs;

            for (var i = 0; i < fKpr.GetSheetsCount(1); i++) {
                // Sheets with an empty tariff code are skipped.
                var tariffCode = fKpr.GetString("010000100002", i, 0);
                if (!tariffCode.IsNullOrEmpty()) {
                    decimal applyRate;
                    decimal slateRate;
                    RsvCalcCommon.GetRsvRateValueByTariffCode2025(tariffCode, fActualYear, out applyRate, out slateRate);

                    if (fullan) {
                        decimal[] fees = new decimal[4];
                        decimal[] bases = new decimal[4];
                        decimal[] taxes = new decimal[4];
                        // считаем сумму всех сводных записей, относящихся к загруженному листу
                        foreach (var mr in fMainRecs3.Values) {
                            // A category counts toward a sheet when it is not МД and its converted
                            // rate codes include the sheet's code, so one category can count
                            // toward more than one sheet.
                            if (!Dicts.PfrRatesDicts.IsMD(mr.Code) && RsvCalcCommon.ConvertMainRateToRateCode2025(mr.Code, fActualYear).Contains(tariffCode)) {
                                fees[1] += mr.Fees1;
                                fees[2] += mr.Fees2;
                                fees[3] += mr.Fees3;
                                bases[1] += mr.Base1;
                                bases[2] += mr.Base2;
                                bases[3] += mr.Base3;
                                taxes[1] += mr.Tax1;
                                taxes[2] += mr.Tax2;
                                taxes[3] += mr.Tax3;
                            }
                        }

                        for (int i_month = 1; i_month <= 3; i_month++) {
                            // вся сумма страховых взносов за текущий месяц (из 3-го раздела)
                            val_kpr = taxes[i_month];

                            // сумма исчисленных взносов на ОПС за текущий месяц (из 1-го раздела)
                            col = i_month + 4;
                            // Months 1..3 map to columns 5..7, so month 2 reads column 6. Row 16
                            // holds the computed contributions.
                            val_rep = fKpr.GetMoney(1, 16, col, i, 0, 0m);

                            if (Math.Abs(val_kpr - val_rep) > 0.005m)
                                AddStdErrorSum(Place11(), ErrorLevel.Warning,
                                    "Сумма страховых взносов за " + i_month.ToString() + "-й месяц согласно разделу 3 (" + Stuff.FineMoneyString(val_kpr, -1000) + ") не совпадает с указанной (" + Stuff.FineMoneyString(val_rep, -1000) + ").",
                                    Place1Sheet(i, tariffCode), "061", "0.1." + i_month,
                                    val_kpr, "=", val_rep
                                );
                        }

                        // проверка выплат
                        for (int i_month = 1; i_month <= 3; i_month++) {
                            // сумма выплат и вознаграждений за текущий месяц (из 3-го раздела)
                            val_kpr = fees[i_month];

                            // сумма выплат и иных вознаграждений (из 1-го раздела)
                            col = i_month + 4;
                            val_rep = fKpr.GetMoney(1, 9, col, i, 0, 0m);

                            if (Math.Abs(val_kpr - val_rep) > 0.005m)
                                AddStdErrorSum(Place11(), ErrorLevel.Warning,
                                    "Сумма выплат и вознаграждений за " + i_month.ToString() + "-й месяц согласно разделу 3 стр.140 (" + Stuff.FineMoneyString(val_kpr, -1000) + ") не совпадает с указанной (" + Stuff.FineMoneyString(val_rep, -1000) + ").",
                                    Place1Sheet(i, tariffCode), "030", null,
                                    val_kpr, "=", val_rep
                                );
                        }

                        for (int i_month = 1; i_month <= 3; i_month++) {
                            col = i_month + 4;
                            // The section 3 base must equal row 11 minus row 13. For example,
                            // 100000 in row 11 and 5000 in row 13 must match a base of 95000.
                            val_rep = fKpr.GetMoney(1, 11, col, i, 0, 0m);
                            decimal val_rep_c5 = fKpr.GetMoney(1, 13, col, i, 0, 0m);

                            if (Math.Abs(bases[i_month] - (val_rep - val_rep_c5)) > 0.005m)
                                AddStdErrorSum(Place11(), ErrorLevel.Warning,
                                    "Для " + i_month.ToString() + "-го месяца не соблюдается контрольное соотношение: Сумма (гр.2 (3, 4) стр.050 - гр.2 (3, 4) стр.051) = Сумма стр.150 р.3. "
                                    + "Сумма стр.150 р.3 = " + Stuff.FineMoneyString(bases[i_month], -1000) + "; стр.050 - стр.051 = " + Stuff.FineMoneyString(val_rep, -1000) + " - " + Stuff.FineMoneyString(val_rep_c5, -1000) + " = " + Stuff.FineMoneyString(val_rep - val_rep_c5, -1000) + ".",
                                    Place1Sheet(i, tariffCode), "050, 051", "1." + ((295 + i_month - 1).ToString()),
                                    bases[i_month], "=", val_rep - val_rep_c5
                                );
                        }

                    }
                }
            }

            // Grand total check: all non-МД fees for the three months against row 9, columns 5..7,
            // summed over every sheet.
            if (fullan) {

                // подсчет суммы выплат по разделу 3
                val_kpr = RoundToCents(fMainRecs3.Values.Where(x => !Dicts.PfrRatesDicts.IsMD(x.Code)).Sum(x => x.Fees1 + x.Fees2 + x.Fees3));

                // подсчет суммы по листам подраздела 1 раздела 1
                decimal val_rep2 = 0m;
                for (var i_tariff = 0; i_tariff < fKpr.GetSheetsCount(1); i_tariff++) {
                    val_rep2 += (
                        fKpr.GetMoney(1, 9, 5, i_tariff, 0, 0m) +
                        fKpr.GetMoney(1, 9, 6, i_tariff, 0, 0m) +
                        fKpr.GetMoney(1, 9, 7, i_tariff, 0, 0m)
                    );
                }

                val_rep2 = RoundToCents(val_rep2);

                if (Math.Abs(val_kpr - val_rep2) > 0.005m)
                    AddStdErrorSum(Place11(), ErrorLevel.Warning,
                        "Не соблюдается контрольное соотношение: Подраздел 1 Сумма по всем значениям ст. 030 гр. (2+3+4) = Сумма ст. 140 (1+2+3 месяц) р. 3 СВ. "
                        + "Сумма по п/р 1: " + Stuff.FineMoneyString(val_rep2, -1000) + ", сумма по р.3: " + Stuff.FineMoneyString(val_kpr, -1000) + ".",
                        null, "030", "1.31" + "1",
                        val_rep2, "=", val_kpr
                    );
            }
        }
        /// <summary>
        /// Compares the МД categories with subsection 4. Only the first sheet with tariff code "01"
        /// whose 003 flag is "1" is used, and the method returns after checking it. Without full
        /// analysis it stops at that sheet without comparing.
        /// </summary>
        void CheckSection_14() {
            var col = 0;
            var val_kpr = 0m;
            var val_rep = 0m;

            var fullan = !fIsCorrection || fCheckType == CheckType.AllCorrs;

            int sheets_count = fKpr.GetSheetsCount(31);

            for (var i = 0; i < sheets_count; i++) {
                var tariffCode = fKpr.GetString("310000100002", i, 0);
                var fc = fKpr.GetString("310000300002", i, 0) == "1";
                var fp = fKpr.GetString("310000400002", i, 0) == "1";
                var sn = fKpr.GetString("310000500002", i, 0) == "1";

                if (tariffCode == "01" && fc) {
                    decimal applyRate;
                    decimal slateRate;
                    RsvCalcCommon.GetRsvRateValueByTariffCode2025(tariffCode, fActualYear, out applyRate, out slateRate);

                    if (!fullan)
                        break;

                    decimal[] fees = new decimal[4];
                    decimal[] bases = new decimal[4];
                    decimal[] taxes = new decimal[4];
                    // считаем сумму всех сводных записей, относящихся к загруженному листу
                    foreach (var mr in fMainRecs3.Values) {
                        // Unlike subsection 1, only МД categories are summed here.
                        if (Dicts.PfrRatesDicts.IsMD(mr.Code) && RsvCalcCommon.ConvertMainRateToRateCode2025(mr.Code, fActualYear).Contains(tariffCode)) {
                            fees[1] += mr.Fees1;
                            fees[2] += mr.Fees2;
                            fees[3] += mr.Fees3;
                            bases[1] += mr.Base1;
                            bases[2] += mr.Base2;
                            bases[3] += mr.Base3;
                            taxes[1] += mr.Tax1;
                            taxes[2] += mr.Tax2;
                            taxes[3] += mr.Tax3;
                        }
                    }

                    for (int i_month = 1; i_month <= 3; i_month++) {
                        // вся сумма страховых взносов за текущий месяц (из 3-го раздела)
                        val_kpr = taxes[i_month];

                        // сумма исчисленных взносов за текущий месяц (из 1-го раздела)
                        col = i_month + 4;
                        // Row 20, columns 5..7, holds the monthly contributions of that sheet.
                        val_rep = fKpr.GetMoney(31, 20, col, i, 0, 0m);

                        if (Math.Abs(val_kpr - val_rep) > 0.005m)
                            AddStdErrorSum(Place14(), ErrorLevel.Warning,
                                "Сумма страховых взносов за " + i_month.ToString() + "-й месяц согласно разделу 3 с категорией МД (" + Stuff.FineMoneyString(val_kpr, -1000) + ") не совпадает с указанной (" + Stuff.FineMoneyString(val_rep, -1000) + ").",
                                Stuff.Combine(Place1Sheet(i, tariffCode), ", ", "002=1"), "061", null,
                                val_kpr, "=", val_rep
                            );
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Sums rows "0400009" (base) and "0400011" (tax), columns 5..7, over all subsection 2
        /// sheets. These are checked against the 3.2.2 fees and taxes per month, with a tolerance
        /// of 1.5 cents. Nothing is checked without full analysis.
        /// </summary>
        void CheckSection_19() {
            var fullan = !fIsCorrection || fCheckType == CheckType.AllCorrs;

            // готовим сводные данные
            decimal[] v2_fees = new decimal[4];
            decimal[] v2_bases = new decimal[4];
            decimal[] v2_taxes = new decimal[4];
            decimal[] v2_28_fees = new decimal[4];

            if (fullan) {
                int sheets_count = fKpr.GetSheetsCount(4);

                for (var i = 0; i < sheets_count; i++) {
                    v2_bases[1] += fKpr.GetMoney("040000900005", i, 0, 0m);
                    v2_bases[2] += fKpr.GetMoney("040000900006", i, 0, 0m);
                    v2_bases[3] += fKpr.GetMoney("040000900007", i, 0, 0m);
                    v2_taxes[1] += fKpr.GetMoney("040001100005", i, 0, 0m);
                    v2_taxes[2] += fKpr.GetMoney("040001100006", i, 0, 0m);
                    v2_taxes[3] += fKpr.GetMoney("040001100007", i, 0, 0m);
                }

                foreach (var ar in fAddRecs3.Values) {
                    v2_fees[1] += ar.Fees1;
                    v2_fees[2] += ar.Fees2;
                    v2_fees[3] += ar.Fees3;
                    v2_28_fees[1] += ar.Tax1;
                    v2_28_fees[2] += ar.Tax2;
                    v2_28_fees[3] += ar.Tax3;
                }

                for (int i = 1; i <= 3; i++) {
                    // The subsection 2 base for each month must match the summed additional-tariff
                    // fees.
                    if (Math.Abs(v2_bases[i] - v2_fees[i]) > 0.015m)
                        AddStdErrorSum(Place19(), ErrorLevel.Error,
                            "Для " + i.ToString() + "-го месяца не соблюдается контрольное соотношение: сумма по строкам 040 (гр.2, 3, 4) всех листов подраздела 2 р.1 = Сумма выплат и вознаграждений (стр.200) (1, 2, 3 месяц) из Раздела 3.2.2. В указанном месяце сумма по строкам 040 подраздела 2 = " + Stuff.FineMoneyString(v2_bases[i], -1000) + "; сумма по строкам 200 3.2.2 = " + Stuff.FineMoneyString(v2_fees[i], -1000) + ".",
                            null, "040", "1." + (298 + i).ToString(),
                            v2_bases[i], "=", v2_fees[i]
                        );
                }

                for (int i = 1; i <= 3; i++) {
                    // The subsection 2 tax for each month must match the summed additional-tariff
                    // taxes.
                    if (Math.Abs(v2_taxes[i] - v2_28_fees[i]) > 0.015m)
                        AddStdErrorSum(Place19(), ErrorLevel.Error,
                            "Для " + i.ToString() + "-го месяца не соблюдается контрольное соотношение: сумма по строкам 050 (гр.2, 3, 4) всех листов подраздела 2 р.1 = Сумма выплат и вознаграждений (стр.210) (1, 2, 3 месяц) из Раздела 3.2.2. В указанном месяце сумма по строкам 050 подраздела 2 = " + Stuff.FineMoneyString(v2_taxes[i], -1000) + "; сумма по строкам 210 3.2.2 = " + Stuff.FineMoneyString(v2_28_fees[i], -1000) + ".",
                            null, "050", "0.2." + i,
                            v2_taxes[i], "=", v2_28_fees[i]
                        );
                }
            }
        }


        /// <summary>
        /// The Place helpers build the location text attached to error messages.
        /// </summary>
        string Place321() {
            return "Раздел 3.2.1";
        }
        string Place321(MainRec aRateRec) {
            return "Раздел 3.2.1, категория " + aRateRec.Code;
        }
        string Place321(MainRec aRateRec, int aMonth) {
            return "Раздел 3.2.1, категория " + aRateRec.Code + ", " + aMonth.ToString() + "-й месяц";
        }
        string Place321(int aMonth) {
            return "Раздел 3.2.1, " + aMonth.ToString() + "-й месяц";
        }

        string Place322() {
            return "Раздел 3.2.2";
        }
        string Place322(AddRec aRateRec) {
            return "Раздел 3.2.2, тариф " + aRateRec.Code;
        }
        string Place322(AddRec aRateRec, int aMonth) {
            return "Раздел 3.2.2, тариф " + aRateRec.Code + ", " + aMonth.ToString() + "-й месяц";
        }

        string Place11() {
            return "Подраздел 1 Раздела 1";
        }

        string Place14() {
            return "Подраздел 4 Раздела 1";
        }

        string Place19() {
            return "Подраздел 2 Раздела 1";
        }

        /// <summary>
        /// Sheet numbers are shown starting from 1. Index 0 with code "01" gives "1 (код 01)", and
        /// with no code it gives just "1".
        /// </summary>
        string Place1Sheet(int aSheetIndex, string aCode = null) {
            if (aCode.IsNullOrEmpty())
                return (aSheetIndex + 1).ToString();
            else
                return (aSheetIndex + 1).ToString() + " (код " + aCode + ")";
        }


        // фиксатор наличия категории
        struct TWasSums {
            /// <summary>
            /// WasAny is set by any record of the group. Each month flag becomes true once any
            /// record has a positive value for that month, and it stays true.
            /// </summary>
            public bool WasAny;
            public bool WasFees1;
            public bool WasFees2;
            public bool WasFees3;
            public bool WasBase1;
            public bool WasBase2;
            public bool WasBase3;
            public void Init() {
                this.WasAny = false;
                this.WasFees1 = false;
                this.WasFees2 = false;
                this.WasFees3 = false;
                this.WasBase1 = false;
                this.WasBase2 = false;
                this.WasBase3 = false;
            }
            /// <summary>
            /// The OR keeps a flag set by an earlier record, so record order does not matter.
            /// </summary>
            public void Reg(MainRec aItem) {
                this.WasAny = true;
                this.WasFees1 = this.WasFees1 || (aItem.Fees1 > 0m);
                this.WasFees2 = this.WasFees2 || (aItem.Fees2 > 0m);
                this.WasFees3 = this.WasFees3 || (aItem.Fees3 > 0m);
                this.WasBase1 = this.WasBase1 || (aItem.Base1 > 0m);
                this.WasBase2 = this.WasBase2 || (aItem.Base2 > 0m);
                this.WasBase3 = this.WasBase3 || (aItem.Base3 > 0m);
            }
        }

        // фиксатор наличия категории НР
        struct TNRSums {
            /// <summary>
            /// WasAny marks that an НР-group record was seen. Sum1..Sum3 are its base totals for
            /// months 1..3, compared with fMrotLimit.
            /// </summary>
            public bool WasAny;
            public decimal Sum1;
            public decimal Sum2;
            public decimal Sum3;
            public void Init() {
                this.WasAny = false;
                this.Sum1 = 0m;
                this.Sum2 = 0m;
                this.Sum3 = 0m;
            }
        }
    }
}
