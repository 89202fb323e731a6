/*
 * Validates one 2023-form RSV insurance contribution report, both each person's record and the
 * report-level totals. DoChecking sets the reporting month and the minimum-wage value. It then
 * calls CheckPersonalRecords, which reads every RsvData2023 personal subdocument, checks identity
 * data and section 3 amounts, and accumulates per-tariff-code totals into fMainRecs3 and fAddRecs3
 * through AddToSummary3. CheckSections12 must run afterwards, because it compares those totals
 * with the sheets of section 1 subsections 1, 4 and 2 read from fKpr. Those comparisons run only
 * when the document is not a correction or when all corrections are combined (AllCorrs).
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.Meta;

using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.PrintDoc;

using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;

using DrasaVex.Enums;


namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023
{
    /// <summary>
    /// Контроль "РСВ" для форм, действующих с 2023 года
    /// </summary>
    internal class Check_Rsv_2023 : PfrCheckBase
    {
        /// <summary>
        /// Selects which subdocuments CheckPersonalRecords reads. OnlyCurrent reads the RsvData2023
        /// subdocuments of the checked document. AllCorrs reads a combined list whose rows may
        /// belong to other documents; all rows are summed, but only rows of the checked document
        /// are validated. None makes CheckPersonalRecords return without reading anything.
        /// </summary>
        public enum CheckType
        {
            None = 0,
            OnlyCurrent = 1,
            AllCorrs = 2,
        }

        /// <summary>
        /// Starts as OnlyCurrent. In that mode a correction document gets no section 1 comparisons,
        /// because lCalcFilled in the CheckSection_* methods is then false.
        /// </summary>
        private CheckType fCheckType = CheckType.OnlyCurrent;
        /// <summary>
        /// Points at the subdocument being processed inside the CheckPersonalRecords loop and is
        /// reset to null after each row.
        /// </summary>
        private RootRec fRec;        // Текущий загруженный документ
        private RootRec fOptRec;     // Оптимизационная персональная часть

        /// <summary>
        /// Running totals of section 3.2.1 records keyed by tariff code, with a null code stored
        /// under "". AddToSummary3 fills it across all subdocuments; CheckSection_11 reads the
        /// non-MD codes and CheckSection_14 reads the MD codes. It is cleared at the start of each
        /// CheckPersonalRecords run.
        /// </summary>
        private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
        /// <summary>
        /// Running totals of section 3.2.2 (additional tariff) records keyed by code, filled by
        /// AddToSummary3 and compared with subsection 2 of section 1 by CheckSection_19.
        /// </summary>
        private Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();

        /// <summary>
        /// Set once in DoChecking. Together with a subdocument's IsCancelling flag it excludes that
        /// subdocument from both summing and the fee checks.
        /// </summary>
        private bool fIsCorrection;       // Признак, что проверяем документ-корректировку
        private DocSlot fPrevDoc;
        private IKprCellsStorage fPrevKpr;
        #region Вспомогательные функции
        /// <summary>
        /// Flags collected over the main records of one tariff group within a single subdocument:
        /// whether any record of the group occurred, and whether any of them had positive fees or a
        /// positive base in month 1, 2 or 3. CheckWasSum uses these flags to decide which months
        /// must carry the minimum wage in the НР group.
        /// </summary>
        private struct TWasSums
        {
            public bool WasAny;
            public bool WasFees1, WasFees2, WasFees3;
            public bool WasBase1, WasBase2, WasBase3;

            /// <summary>
            /// Resets every flag. CheckFees3 calls it on each fresh instance before any Reg.
            /// </summary>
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
            /// Flags are only ever OR-ed to true, so once a month shows a positive amount it stays
            /// set. Zero or negative amounts never set a flag, although WasAny is set by any
            /// record.
            /// </summary>
            public void Reg(MainRec aItem)
            {
                WasAny = true;
                WasFees1 = WasFees1 || (aItem.Fees1 > 0);
                WasFees2 = WasFees2 || (aItem.Fees2 > 0);
                WasFees3 = WasFees3 || (aItem.Fees3 > 0);
                WasBase1 = WasBase1 || (aItem.Base1 > 0);
                WasBase2 = WasBase2 || (aItem.Base2 > 0);
                WasBase3 = WasBase3 || (aItem.Base3 > 0);
            }
        }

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

        private int fMainKprFeesCount;
        private string fOneMainRate;

        private List<CalcRec> fRecs112;
        private List<CalcRec> fRecs131;
        private List<CalcRec> fRecs132;

        /// <summary>
        /// Minimum wage for the report year, taken from PfrRatesDicts in DoChecking. CheckWasSum
        /// requires the НР base of a flagged month to equal it within half a cent.
        /// </summary>
        private decimal fMrot;
        #endregion
        /// <summary>
        /// Order matters here. The period fields and fMrot must be set before CheckPersonalRecords,
        /// and CheckSections12 must follow it, since it reads the totals the personal pass has
        /// accumulated.
        /// </summary>
        protected override void DoChecking()
        {
            fProgressBlock.SetAppearance(true);
            fProgressBlock.StopEnabled = true;
            fProgressBlock.Position = 0;

            // Without a period begin date the check cannot proceed; the exception from
            // CriticalError ends it here.
            if (Stuff.IsNullOrEmpty(fDoc.Period.BeginDate))
            {
                throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");
            }

            fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2023) as RootRec;
            fIsCorrection = fDoc.IsCorrection();

            // The check month is the month of the period end date. For example, a period ending
            // 30.09.2023 gives year 2023, month 9, fActualBeg 01.09.2023 and fActualEnd the end of
            // September. Tariffs, limits and the minimum wage are all looked up by this year.
            fCorrYear = fDoc.Period.Year;
            fCorrMonth = Stuff.Denull(fDoc.Period.EndDate).Month;
            fActualDate = new DateTime(fCorrYear, fCorrMonth, 1);
            fActualYear = fCorrYear;
            fActualMonth = fCorrMonth;
            fActualBeg = new DateTime(fCorrYear, fCorrMonth, 1);
            fActualEnd = Stuff.EndOfMonth(fCorrYear, fCorrMonth);

            fMrot = PfrRatesDicts.GetMrot(fCorrYear);

            #region Контроли по персональным записям
            // Prepared before the per-person loop, which calls CheckSnils and CheckInn once for
            // each validated subdocument.
            InitInnSnilsUniqueChecking();
            CheckPersonalRecords();
            #endregion

            #region Контроли разделов 1 и 2
            // Runs after the personal pass because the section 1 comparisons need fMainRecs3 and
            // fAddRecs3 to be complete.
            CheckSections12();
            #endregion
        }

        /// <summary>
        /// Lists the subdocuments for the chosen mode, reads and recalculates each RsvData2023 one,
        /// adds it to the totals and, for rows of the checked document, validates person data and
        /// fees. The totals are cleared first, so repeated runs do not double-count.
        /// </summary>
        private void CheckPersonalRecords()
        {
            OiDataTable lSubDocsTable = null;
            OiDataColumn lSubdocID = null, lPersonID = null, lSubdocType = null, lDocID = null, lDbNumber = null;
            fMainRecs3.Clear();
            fAddRecs3.Clear();

            // Caches per-document context. In AllCorrs mode rows from several documents each read
            // their subdocument through their own document's context and YearDocCorrections.
            CalcDocInfoCache lDocInfoCache = new CalcDocInfoCache();
            if (fCheckType == CheckType.OnlyCurrent)
            {
                // OnlyCurrent: only subdocuments of type RsvData2023 in the "main" volume of the
                // checked document. The table has no DocID column, so every row is attributed to
                // fDoc.ID.
                lSubDocsTable = WcfPfrDocQueries.GetSubdocsList_Solo(fDoc.DbNo,
                    fDocContext.FindVolumeByCode("main"), new List<PfrSubDocType> { PfrSubDocType.RsvData2023 }, false);
                lSubdocID = lSubDocsTable.FindColumn("ID");
                lPersonID = lSubDocsTable.FindColumn("PersonID");
                lSubdocType = lSubDocsTable.FindColumn("SubdocType");
            }
            else if (fCheckType == CheckType.AllCorrs)
            {
                // AllCorrs: the list is built from fDoc.ID and carries DocID and DbNum columns, so
                // each row names the document it belongs to.
                lSubDocsTable = WcfPfrFormQueries.Rsv2023_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
                lSubdocID = lSubDocsTable.FindColumn("ID");
                lPersonID = lSubDocsTable.FindColumn("PersonID");
                lSubdocType = lSubDocsTable.FindColumn("SubdocType");
                lDocID = lSubDocsTable.FindColumn("DocID");
                lDbNumber = lSubDocsTable.FindColumn("DbNum");
            }
            else return;

            int lRecsCount = lSubDocsTable.RowCount;

            long lSubdocID1 = 0;
            Guid? lPersonID1 = null;
            PfrSubDocType lSubdocType1 = PfrSubDocType.None;
            Guid lDocID1 = Guid.Empty;
            // Decides whether a row is validated in addition to being summed. In OnlyCurrent it is
            // always true.
            bool lCheckData = false;
            foreach (OiDataRow lDataRow in lSubDocsTable.Rows)
            {
                if (fCheckType == CheckType.OnlyCurrent)
                {
                    lSubdocID1 = lDataRow.GetInt64(lSubdocID);
                    lPersonID1 = lDataRow.GetNuGuid(lPersonID);
                    lSubdocType1 = (PfrSubDocType)lDataRow.GetInt32(lSubdocType);
                    lDocID1 = fDoc.ID;
                    lCheckData = true;
                }
                else if (fCheckType == CheckType.AllCorrs)
                {
                    lSubdocID1 = lDataRow.GetInt64(lSubdocID);
                    lPersonID1 = lDataRow.GetNuGuid(lPersonID);
                    lSubdocType1 = (PfrSubDocType)lDataRow.GetInt32(lSubdocType);
                    lDocID1 = lDataRow.GetGuid(lDocID);
                    lDataRow.GetString(lDbNumber);

                    // Rows from other documents contribute to the totals but raise no errors of
                    // their own.
                    lCheckData = (lDocID1 == fDoc.ID);
                }
                else return;

                // Rows of other subdocument types are skipped, but they still pass through the
                // reset at the end of the loop body.
                if (lSubdocType1 == PfrSubDocType.RsvData2023)
                {
                    var lDocInfo = lDocInfoCache.GetDocInfo(lDocID1);
                    // The subdocument is read through its own document's context, and fRec plus
                    // the current subdocument are set before any check runs on it.
                    RootRec lSubDoc = lDocInfo.DocContext.ReadSubDoc(lSubdocID1, false) as RootRec;
                    fRec = lSubDoc;
                    SetCurentSubDoc(lSubdocID1, lPersonID1.Denull(), lSubDoc);

                    // Recalculation comes before AddToSummary3 and the checks, so both see the
                    // recalculated amounts.
                    lSubDoc.RecalcOnLoad(false, lDocInfo.YearDocCorrections);

                    // Summing happens regardless of lCheckData; totals must include every listed
                    // document in AllCorrs mode.
                    AddToSummary3(lSubDoc);

                    if (lCheckData)
                    {
                        CheckPersonData3(lSubDoc);
                        CheckFees3(lSubDoc);
                    }
                }

                // Reset after every row, so nothing from one subdocument is left current while the
                // next is read.
                fRec = null;
                UnsetCurrentSubDoc();
            }

            fRec = null;
            UnsetCurrentSubDoc();
        }

        /// <summary>
        /// Adds one subdocument's 3.2.1 and 3.2.2 records to the per-code totals, rounding the
        /// running sum to cents after each addition. For example, НР records with Fees1 1000.00 and
        /// 2500.50 in two subdocuments leave fMainRecs3["НР"].Fees1 at 3500.50. CivilBase1..3 of
        /// main records go into Civil1..3.
        /// </summary>
        private void AddToSummary3(RootRec aRec)
        {
            CalcRec lSummaryRec = null;
            bool lAddFirst = fIsCorrection && aRec.IsCancelling;     // Добавляем первый документ корректировки. При этом, если суммируем только последние, его надо отбросить

            if (lAddFirst) return;

            foreach (MainRec lRec in aRec.MainRecs)
            {
                // A code not seen before gets a new CalcRec carrying that code; later records with
                // the same code add to it.
                lSummaryRec = Stuff.GetValueDef(fMainRecs3, lRec.Code);
                if (lSummaryRec == null)
                {
                    lSummaryRec = new CalcRec();
                    lSummaryRec.Code = lRec.Code;
                    fMainRecs3.Add(lSummaryRec.Code ?? "", lSummaryRec);
                }

                lSummaryRec.Fees1 = RoundToCents(lSummaryRec.Fees1 + lRec.Fees1);
                lSummaryRec.Fees2 = RoundToCents(lSummaryRec.Fees2 + lRec.Fees2);
                lSummaryRec.Fees3 = RoundToCents(lSummaryRec.Fees3 + lRec.Fees3);

                lSummaryRec.Base1 = RoundToCents(lSummaryRec.Base1 + lRec.Base1);
                lSummaryRec.Base2 = RoundToCents(lSummaryRec.Base2 + lRec.Base2);
                lSummaryRec.Base3 = RoundToCents(lSummaryRec.Base3 + lRec.Base3);

                lSummaryRec.Civil1 = RoundToCents(lSummaryRec.Civil1 + lRec.CivilBase1);
                lSummaryRec.Civil2 = RoundToCents(lSummaryRec.Civil2 + lRec.CivilBase2);
                lSummaryRec.Civil3 = RoundToCents(lSummaryRec.Civil3 + lRec.CivilBase3);

                lSummaryRec.Tax1 = RoundToCents(lSummaryRec.Tax1 + lRec.Tax1);
                lSummaryRec.Tax2 = RoundToCents(lSummaryRec.Tax2 + lRec.Tax2);
                lSummaryRec.Tax3 = RoundToCents(lSummaryRec.Tax3 + lRec.Tax3);
            }

            foreach (AddRec lRec in aRec.AddRecs)
            {
                lSummaryRec = Stuff.GetValueDef(fAddRecs3, lRec.Code);
                if (lSummaryRec == null)
                {
                    lSummaryRec = new CalcRec();
                    lSummaryRec.Code = lRec.Code;
                    fAddRecs3.Add(lSummaryRec.Code ?? "", lSummaryRec);
                }

                lSummaryRec.Fees1 = RoundToCents(lSummaryRec.Fees1 + lRec.Fees1);
                lSummaryRec.Fees2 = RoundToCents(lSummaryRec.Fees2 + lRec.Fees2);
                lSummaryRec.Fees3 = RoundToCents(lSummaryRec.Fees3 + lRec.Fees3);

                lSummaryRec.Tax1 = RoundToCents(lSummaryRec.Tax1 + lRec.Tax1);
                lSummaryRec.Tax2 = RoundToCents(lSummaryRec.Tax2 + lRec.Tax2);
                lSummaryRec.Tax3 = RoundToCents(lSummaryRec.Tax3 + lRec.Tax3);

                // Counts are numbers of records with positive fees in each month, not amounts. A
                // record with zero or negative fees is summed but not counted.
                if (lRec.Fees1 > 0) lSummaryRec.Count1++;
                if (lRec.Fees2 > 0) lSummaryRec.Count2++;
                if (lRec.Fees3 > 0) lSummaryRec.Count3++;
            }
        }

        /// <summary>
        /// Raises one critical error for each missing identity field, so a blank record collects up
        /// to five of them plus whatever the FIO, SNILS and INN helpers report. FIO passes if
        /// either the surname or the name is given.
        /// </summary>
        private void CheckPersonData3(RootRec aRec)
        {
            CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameOrNameRequired);
            CheckSnils(aRec.Snils, EnSnilsCheck.None);
            CheckInn(aRec.Inn, EnInnCheck.None);

            if (!aRec.BirthDate.HasValue)
            {
                AddError(ErrorLevel.Critical, "Не указана дата рождения сотрудника.");
            }
            if (Stuff.IsNullOrEmpty(aRec.CitizenshipID))
            {
                AddError(ErrorLevel.Critical, "Не указано гражданство сотрудника.");
            }
            if (aRec.Gender == BioGender.None)
            {
                AddError(ErrorLevel.Critical, "Не указан пол сотрудника.");
            }
            if (Stuff.IsNullOrEmpty(aRec.CertType))
            {
                AddError(ErrorLevel.Critical, "Не указан вид документа, удостоверяющего личность сотрудника.");
            }
            if (Stuff.IsNullOrEmpty(aRec.SeriesNumber))
            {
                AddError(ErrorLevel.Critical, "Не указаны серия и номер удостоверения личности сотрудника.");
            }
        }

        /// <summary>
        /// Validates the 3.2.1 and 3.2.2 records of one subdocument. It checks tariff codes, signs
        /// and the recomputed monthly contributions. It also checks the year-to-date base and
        /// contribution totals against their limits and the minimum-wage rule for the МС, ОВЭД, ИЦС
        /// and ИНТЦ groups. All sums here are per person, unlike the fMainRecs3 totals.
        /// </summary>
        private void CheckFees3(RootRec aRec)
        {
            // Indexed by month 1..3; index 0 is not used, so the month number can be used
            // directly.
            decimal[] lTaxes = new decimal[] { 0, 0, 0, 0 };
            bool lCalcAsked;
            decimal lRate;                //!< Тариф относительно ставки
            decimal lFinalRate;   //!< Значение ставки тарифа
            decimal lSumBase = 0;
            decimal lSumBasePast = 0;
            decimal lSumTax = 0;
            decimal lSumTaxPast = 0;
            decimal lSumTopEstimate = 0;
            decimal lSumTopEstimatePast = 0;
            int lCountTopEstimate = 0;
            TNRSums lNRSums = new TNRSums();
            TWasSums lWasMCSums = new TWasSums();
            TWasSums lWasOVESums = new TWasSums();
            TWasSums lWasICSums = new TWasSums();
            TWasSums lWasINTSums = new TWasSums();

            lNRSums.Init();
            lWasMCSums.Init();
            lWasOVESums.Init();
            lWasICSums.Init();
            lWasINTSums.Init();

            // A cancelling subdocument of a correction document gets no fee checks at all.
            bool lRemoveFirst = fIsCorrection && aRec.IsCancelling;       // Удаляем первый документ корректировки. При этом, если суммируем только последние, его добавлять не надо
            if (lRemoveFirst)
            {
                return;
            }

            // The reference rate to which every category's contributions are converted before they
            // are compared with the contribution cap.
            decimal lEstimateRate = RsvCalcCommon.GetTopEstimateRate(fActualYear);

            #region Контроли раздела 3.2.1
            foreach (MainRec lRec in aRec.MainRecs)
            {
                lCalcAsked = false;

                // Looks up the tariff for the code and year. LowRate is the rate used for
                // recalculation and the cap conversion; FinalOpsRate is passed with it to the
                // two-rate calculation.
                PfrRatesDicts.MainTariffInfo lTariffInfo = PfrRatesDicts.GetMainTariff(lRec.Code, fActualYear);
                lRate = lTariffInfo.LowRate;
                lFinalRate = lTariffInfo.FinalOpsRate;

                // An unknown or inactive code gets a critical error and no recalculation. Only the
                // empty-code message carries a section place.
                if (lTariffInfo.IsAbsent)
                {
                    if (Stuff.IsNullOrEmpty(lRec.Code))
                    {
                        AddError(ErrorLevel.Critical, $"В одной из записей не указан код тарифа.", Place321());
                    }
                    else
                    {
                        AddError(ErrorLevel.Critical, $"Неправильный или не действующий в отчетном периоде код основного тарифа ({lRec.Code}).");
                    }
                }
                else if (!aRec.AutoCalc)
                {
                    PfrUtils.CalculateMonthChargesTwoply(lRec.Base1, lRec.Base2, lRec.Base3, lRec.BasePast, lRate, lFinalRate, out lTaxes[1], out lTaxes[2], out lTaxes[3]);
                    lCalcAsked = true;
                }

                // Months are read through GetFees, GetBase and GetTax(i). A recomputed
                // contribution may differ from the document by at most half a cent.
                for (int i = 1; i <= 3; i++)
                {
                    if (lRec.GetFees(i) < 0)
                        AddError(ErrorLevel.Error, "Сумма выплат и иных вознаграждений (стр.140) должна быть неотрицательной.", Place321(lRec, i));
                    if (lRec.GetBase(i) < 0)
                        AddError(ErrorLevel.Error, "База для исчисления СВ (стр.150) должна быть неотрицательной.", Place321(lRec, i));
                    if (lRec.GetTax(i) < 0)
                        AddError(ErrorLevel.Error, "Сумма исчисленных страховых взносов (стр.170) должна быть неотрицательной.", Place321(lRec, i));
                    if (lCalcAsked && (Math.Abs(lTaxes[i] - lRec.GetTax(i)) > 0.005m))
                        AddError(ErrorLevel.Error, $"Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.170) = база в пределах..., всего (стр.150) * тариф (умножение нарастающим итогом). Должно быть: {lRec.GetBase(i).FineMoneyString(T.MoneyFormat.NoSeparators)} * {RateToString(lRate, lFinalRate)} = {lTaxes[i].FineMoneyString(T.MoneyFormat.NoSeparators)}. Значение в документе: {lRec.GetTax(i)}.", Place321(lRec, i));
                }

                // Year-to-date totals across all categories of this person: the three months of
                // the period plus the amounts before it.
                lSumBase += lRec.Base1 + lRec.Base2 + lRec.Base3;
                lSumBasePast += lRec.BasePast;
                lSumTax += lRec.Tax1 + lRec.Tax2 + lRec.Tax3;
                lSumTaxPast += lRec.TaxPast;

                // Converts contributions to what they would be at the reference rate: tax ×
                // lEstimateRate / lRate. For example, with a reference rate of 0.22 and a category
                // rate of 0.11, a tax of 110 counts as 220. Categories whose rate equals the
                // reference are added unchanged, and near-zero rates add nothing.
                if (lRate == lEstimateRate)
                {
                    lSumTopEstimate = RoundToCents(lSumTopEstimate + lRec.Tax1 + lRec.Tax2 + lRec.Tax3);
                    lSumTopEstimatePast = RoundToCents(lSumTopEstimatePast + lRec.TaxPast);
                }
                else if (lRate > 0.0001m)
                {
                    lSumTopEstimate = RoundToCents(lSumTopEstimate + ((lRec.Tax1 + lRec.Tax2 + lRec.Tax3) * lEstimateRate / lRate));
                    lSumTopEstimatePast = RoundToCents(lSumTopEstimatePast + lRec.TaxPast * lEstimateRate / lRate);
                }
                else
                {
                    // A zero-rate category adds nothing to the estimate-rate totals.
                    lSumTopEstimate = RoundToCents(lSumTopEstimate);
                    lSumTopEstimatePast = RoundToCents(lSumTopEstimatePast);
                }

                // Counts categories with a nonzero rate. Each one allows one more cent of rounding
                // slack in the cap check below.
                if (lRate > 0.0001m)
                    ++lCountTopEstimate;

                // Groups the codes. The НР group supplies the base sums that the other four groups
                // are checked against, and any other code takes no part in the group checks.
                switch (lRec.Code)
                {
                    case "НР":
                    case "ВЖНР":
                    case "ВПНР":
                        lNRSums.WasAny = true;
                        lNRSums.Sum1 += lRec.Base1;
                        lNRSums.Sum2 += lRec.Base2;
                        lNRSums.Sum3 += lRec.Base3;
                        break;

                    case "МС":
                    case "ВЖМС":
                    case "ВПМС":
                        lWasMCSums.Reg(lRec);
                        break;

                    case "ОВЭД":
                    case "ВЖОВ":
                    case "ВПОВ":
                        lWasOVESums.Reg(lRec);
                        break;
                    case "ИЦС":
                    case "ВЖЦС":
                    case "ВПЦС":
                        lWasICSums.Reg(lRec);
                        break;

                    case "ИНТЦ":
                    case "ВЖТЦ":
                    case "ВПТЦ":
                        lWasINTSums.Reg(lRec);
                        break;
                }
            }

            // The yearly base limit. The base within the limit, summed over all categories
            // including the part before the period, may not exceed it by more than half a cent.
            decimal lBaseLimit = PfrRatesDicts.GetPfrImcomeLimit(fActualYear);
            if (lSumBase + lSumBasePast > lBaseLimit + 0.005m)
            {
                AddError(ErrorLevel.Error,
                    $"База для исчислений взносов ОПС в пределах предельной величины по всем категориям с начала года ({(lSumBase + lSumBasePast).FineMoneyString(T.MoneyFormat.NoSeparators)}) превышает предельную величину ({(lBaseLimit).FineMoneyString(T.MoneyFormat.NoSeparators)}).",
                    Place321());
            }
            // The cap is the base limit times the reference rate, rounded by Math.Round to whole
            // units. The allowed excess is one cent per nonzero-rate category plus half a cent;
            // with three such categories it is 0.035.
            decimal lTaxLimit = Math.Round(lBaseLimit * lEstimateRate);
            if (lSumTopEstimate + lSumTopEstimatePast > lTaxLimit + 0.01m * lCountTopEstimate + 0.005m)
            {
                AddError(ErrorLevel.Error, $"Сумма исчисленных страховых взносов по всем категориям с начала года * {(lEstimateRate * 100).ToStringWithoutTrailingZeroes()}% / ставку тарифа ({(lSumTopEstimate + lSumTopEstimatePast).FineMoneyString(T.MoneyFormat.NoSeparators)}) превышает предельную величину ({(lTaxLimit).FineMoneyString(T.MoneyFormat.NoSeparators)}).",
                   Place321());
            }

            // Each group is checked separately against the same НР sums.
            CheckWasSum($"МС (ВЖМС, ВПМС)", ref lWasMCSums, ref lNRSums);
            CheckWasSum($"ОВЭД (ВЖОВ, ВПОВ)", ref lWasOVESums, ref lNRSums);
            CheckWasSum($"ИЦС (ВЖЦС, ВПЦС)", ref lWasICSums, ref lNRSums);
            CheckWasSum($"ИНТЦ (ВЖТЦ, ВПТЦ)", ref lWasINTSums, ref lNRSums);
            #endregion
            #region Контроли раздела 3.2.2
            // Additional-tariff records are recomputed from fees (not bases) with a single rate
            // and the fees since the start of the year. No sign checks are made for them.
            foreach (AddRec lRec in aRec.AddRecs)
            {
                lCalcAsked = false;

                PfrRatesDicts.AddTariffInfo lTariffInfo = PfrRatesDicts.GetAddTariff(lRec.Code, fActualYear);
                lRate = lTariffInfo.Rate;

                if (lTariffInfo.IsAbsent)
                {
                    if (Stuff.IsNullOrEmpty(lRec.Code))
                    {
                        AddError(ErrorLevel.Critical, $"В одной из записей не указан код тарифа.", Place322());
                    }
                    else
                    {
                        AddError(ErrorLevel.Critical, $"Неправильный или не действующий в отчетном периоде код дополнительного тарифа ({lRec.Code}).");
                    }
                }
                else if (!aRec.AutoCalc)
                {
                    PfrUtils.CalculateMonthCharges(lRec.Fees1, lRec.Fees2, lRec.Fees3, lRec.FeesPast, lRate, out lTaxes[1], out lTaxes[2], out lTaxes[3]);
                    lCalcAsked = true;
                }
                // A recomputed monthly contribution may differ from the document by at most half a
                // cent.
                for (int i = 1; i <= 3; i++)
                {
                    if (lCalcAsked && (Math.Abs(lTaxes[i] - lRec.GetTax(i)) > 0.005m))
                        AddError(ErrorLevel.Error, $"Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.200) = сумма выплат... (стр.210) * тариф (умножение нарастающим итогом). Должно быть: {lRec.GetFees(i).FineMoneyString(T.MoneyFormat.NoSeparators)} * {(lRate * 100).ToString()}% = {lTaxes[i].FineMoneyString(T.MoneyFormat.NoSeparators)}. Значение в документе: {lRec.GetTax(i).FineMoneyString(T.MoneyFormat.NoSeparators)}.", Place322(lRec, i));
                }
            }
            #endregion
        }

        /// <summary>
        /// Formats a rate as a percentage for error texts. When the final rate is 1 or 0, only the
        /// low rate is shown. For example, 0.22 with 1 gives "22 %", and 0.1 with 0.5 gives "10 % *
        /// 50 %".
        /// </summary>
        private string RateToString(decimal aRate, decimal aFinalRate = 1.0m)
        {
            if ((aFinalRate == 1.0m) || (aFinalRate == 0))
            {
                return (aRate * 100).ToStringWithoutTrailingZeroes() + " %";
            }
            else
            {
                return (aRate * 100).ToStringWithoutTrailingZeroes() + " % * " + (aFinalRate * 100).ToStringWithoutTrailingZeroes() + " %";
            }
        }

        /// <summary>
        /// A group that occurred without any НР-group record is an error. Otherwise, each month in
        /// which the group had both positive fees and a positive base requires the НР base of that
        /// month to equal the minimum wage within half a cent. Months lacking either fees or base
        /// are not checked.
        /// </summary>
        private void CheckWasSum(string aTariffName, ref TWasSums aWasSums, ref TNRSums aNRSums)
        {
            if (aWasSums.WasAny)
            {
                if (!aNRSums.WasAny)
                {
                    AddError(ErrorLevel.Error, $"Если указана категория {aTariffName}, то в этом же месяце должна быть указана категория НР (ВЖНР, ВПНР).", Place321());
                }
                else
                {
                    if (aWasSums.WasFees1 && aWasSums.WasBase1 && Math.Abs(aNRSums.Sum1 - fMrot) > 0.005m)
                        AddError(ErrorLevel.Error, $"Если указана категория {aTariffName}, то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна {fMrot.FineMoneyString(T.MoneyFormat.NoSeparators)} руб. (МРОТ). Имеющаяся сумма равна {aNRSums.Sum1.FineMoneyString(T.MoneyFormat.NoSeparators)} руб.", Place321(1));
                    if (aWasSums.WasFees2 && aWasSums.WasBase2 && Math.Abs(aNRSums.Sum2 - fMrot) > 0.005m)
                        AddError(ErrorLevel.Error, $"Если указана категория {aTariffName}, то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна {fMrot.FineMoneyString(T.MoneyFormat.NoSeparators)} руб. (МРОТ). Имеющаяся сумма равна {aNRSums.Sum2.FineMoneyString(T.MoneyFormat.NoSeparators)} руб.", Place321(2));
                    if (aWasSums.WasFees3 && aWasSums.WasBase3 && Math.Abs(aNRSums.Sum3 - fMrot) > 0.005m)
                        AddError(ErrorLevel.Error, $"Если указана категория {aTariffName}, то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна {fMrot.FineMoneyString(T.MoneyFormat.NoSeparators)} руб. (МРОТ). Имеющаяся сумма равна {aNRSums.Sum3.FineMoneyString(T.MoneyFormat.NoSeparators)} руб.", Place321(3));
                }
            }
        }

        /// <summary>
        /// Loads the report-level part into fKpr first, since all three subsection checks read
        /// their sheets from it.
        /// </summary>
        private void CheckSections12()
        {
            EnsureKprPartLoaded();

            CheckSection_11();
            CheckSection_14();
            CheckSection_19();
        }

        #region Проверка 11-го раздела РСВ
        /// <summary>
        /// For each subsection 1 sheet with a tariff code, adds up the non-MD category totals whose
        /// converted rate code contains that code. It compares them month by month with the sheet:
        /// contributions with column 16, fees with column 9, and the base with column 11 minus
        /// column 13. It then compares all non-MD fees with column 9 summed over every sheet.
        /// </summary>
        private void CheckSection_11()
        {
            int lRowNum = 0;
            decimal lCurrFees = 0;
            decimal lCurrTax = 0;

            // A correction checked only on its own subdocuments skips every comparison; the sheets
            // are still walked, but nothing is summed or compared.
            bool lCalcFilled = !fIsCorrection || (fCheckType == CheckType.AllCorrs);
            int lSheetsCount = fKpr.GetSheetsCount(1);

            for (int i = 0; i < lSheetsCount; i++)
            {
                string lRateTariffCode = fKpr.GetString("010000100002", i, 0);
                if (!Stuff.IsNullOrEmpty(lRateTariffCode))
                {
                    RsvCalcCommon.GetRsvRateValueByTariffCode2023(lRateTariffCode, fActualYear, out decimal lRate, out decimal lFinalRate);

                    if (lCalcFilled)
                    {
                        decimal[] lFees = new decimal[4];
                        decimal[] lBases = new decimal[4];
                        decimal[] lTaxes = new decimal[4];

                        foreach (var lCategory in fMainRecs3.Values)
                        {
                            if (!PfrRatesDicts.IsMD(lCategory.Code))
                            {
                                // A category counts towards a sheet when the rate codes derived
                                // from its tariff code contain the sheet's code.
                                if (RsvCalcCommon.ConvertMainRateToRateCode2023(lCategory.Code, fActualYear).Contains(lRateTariffCode))
                                {
                                    lFees[1] += lCategory.Fees1;
                                    lFees[2] += lCategory.Fees2;
                                    lFees[3] += lCategory.Fees3;

                                    lBases[1] += lCategory.Base1;
                                    lBases[2] += lCategory.Base2;
                                    lBases[3] += lCategory.Base3;

                                    lTaxes[1] += lCategory.Tax1;
                                    lTaxes[2] += lCategory.Tax2;
                                    lTaxes[3] += lCategory.Tax3;
                                }
                            }
                        }

                        for (int j = 1; j <= 3; j++)
                        {
                            // Months map to sheet rows by j + 4: month 1 is row 5, month 2 row 6,
                            // month 3 row 7.
                            lRowNum = j + 4;
                            lCurrTax = fKpr.GetMoney(1, 16, lRowNum, i, 0);
                            decimal lSumTax = lTaxes[j];
                            if (Math.Abs(lSumTax - lCurrTax) > 0.005m)
                            {
                                AddStdErrorSum(Place11(),
                                ErrorLevel.Critical,
                                $"Сумма страховых взносов за {j}-й месяц согласно разделу 3 ({lSumTax.FineMoneyString(T.MoneyFormat.NoSeparators)}) не совпадает с указанной ({lCurrTax.FineMoneyString(T.MoneyFormat.NoSeparators)}).",
                                Place1Sheet(i, lRateTariffCode),
                                "061", "0.1." + j,
                                lSumTax, "=", lCurrTax);
                            }
                        }

                        for (int j = 1; j <= 3; j++)
                        {
                            lRowNum = j + 4;
                            lCurrFees = fKpr.GetMoney(1, 9, lRowNum, i, 0);
                            decimal lSumFees = lFees[j];
                            if (Math.Abs(lSumFees - lCurrFees) > 0.005m)
                            {
                                AddStdErrorSum(Place11(),
                                ErrorLevel.Critical,
                                $"Сумма выплат и вознаграждений за {j}-й месяц согласно разделу 3 стр.140 ({lSumFees.FineMoneyString(T.MoneyFormat.NoSeparators)}) не совпадает с указанной ({lCurrFees.FineMoneyString(T.MoneyFormat.NoSeparators)}).",
                                Place1Sheet(i, lRateTariffCode),
                                "030", null,
                                lSumFees, "=", lCurrFees);
                            }
                        }

                        for (int j = 1; j <= 3; j++)
                        {
                            lRowNum = j + 4;
                            lCurrFees = fKpr.GetMoney(1, 11, lRowNum, i, 0);
                            decimal lTax = fKpr.GetMoney(1, 13, lRowNum, i, 0);
                            if (Math.Abs(lBases[j] - (lCurrFees - lTax)) > 0.005m)
                            {
                                AddStdErrorSum(Place11(),
                                ErrorLevel.Critical,
                                $"Для {j}-го месяца не соблюдается контрольное соотношение: Сумма (гр.2 (3, 4) стр.050 - гр.2 (3, 4) стр.051) = Сумма стр.150 р.3. Сумма стр.150 р.3 = {lBases[j].FineMoneyString(T.MoneyFormat.NoSeparators)}; стр.050 - стр.051 = {lCurrFees.FineMoneyString(T.MoneyFormat.NoSeparators)} - {lTax.FineMoneyString(T.MoneyFormat.NoSeparators)} = {(lCurrFees - lTax).FineMoneyString(T.MoneyFormat.NoSeparators)}.",
                                Place1Sheet(i, lRateTariffCode),
                                "050, 051", "1." + (295 + j - 1).ToString(),
                                lBases[j], "=", lCurrFees - lTax);
                            }
                        }
                    }
                }
            }

            // Whole-report fee check. Non-MD fees of all three months from section 3 must equal
            // column 9, rows 5 to 7, summed over all sheets, with both sides rounded to cents.
            if (lCalcFilled)
            {
                lCurrFees = RoundToCents(fMainRecs3.Values.Where(x => !PfrRatesDicts.IsMD(x.Code)).Sum(x => x.Fees1 + x.Fees2 + x.Fees3));
                lCurrTax = 0;
                for (int i = 0; i < lSheetsCount; i++)
                {
                    // Despite the variable's name, column 9 is accumulated here, the same fees
                    // column compared per sheet above.
                    lCurrTax = lCurrTax + fKpr.GetMoney(1, 9, 5, i, 0);
                    lCurrTax = lCurrTax + fKpr.GetMoney(1, 9, 6, i, 0);
                    lCurrTax = lCurrTax + fKpr.GetMoney(1, 9, 7, i, 0);
                }

                lCurrTax = RoundToCents(lCurrTax);
                if (Math.Abs(lCurrFees - lCurrTax) > 0.005m)
                {
                    AddStdErrorSum(Place11(),
                    ErrorLevel.Critical,
                    $"Не соблюдается контрольное соотношение: Подраздел 1 Сумма по всем значениям ст. 030 гр. (2+3+4) = Сумма ст. 140 (1+2+3 месяц) р. 3 СВ. Сумма по п/р 1: {lCurrTax.FineMoneyString(T.MoneyFormat.NoSeparators)}, сумма по р.3: {lCurrFees.FineMoneyString(T.MoneyFormat.NoSeparators)}.", null,
                    "030", "1.311",
                    lCurrTax, "=", lCurrFees);
                }
            }
        }
        #endregion
        #region Проверка 14-го раздела РСВ
        /// <summary>
        /// Finds the first subsection 4 sheet with reason code "01" and the cell 310000300002 equal
        /// to "1". It compares the monthly contributions of the MD categories with column 20, rows
        /// 5 to 7, of that sheet. Fee and base sums are gathered as well, but only contributions
        /// are compared.
        /// </summary>
        private void CheckSection_14()
        {
            int lRowNum = 0;
            decimal lCurrTax = 0;

            bool lCalcFilled = !fIsCorrection || (fCheckType == CheckType.AllCorrs);
            int lSheetsCount = fKpr.GetSheetsCount(31);
            for (int i = 0; i < lSheetsCount; i++)
            {
                string lPackLegalReasonCode = fKpr.GetString("310000100002", i, 0);
                bool lRsvTitleTariff = fKpr.GetString("310000300002", i, 0) == "1";

                if (lPackLegalReasonCode == "01")          // "По льготным основаниям Заполняется в тех случаях, когда в подзаголовке «Титула» значение поля «ПРИЛ1» - «1»"
                {
                    if (lRsvTitleTariff)
                    {
                        RsvCalcCommon.GetRsvRateValueByTariffCode2023(lPackLegalReasonCode, fActualYear, out decimal lRate, out decimal lFinalRate);

                        // Without filled totals the loop stops at the first matching sheet and
                        // nothing is compared.
                        if (!lCalcFilled) break;

                        decimal[] lFees = new decimal[4];
                        decimal[] lBases = new decimal[4];
                        decimal[] lTaxes = new decimal[4];

                        foreach (var lCategory in fMainRecs3.Values)
                        {
                            if (PfrRatesDicts.IsMD(lCategory.Code))
                            {
                                if (RsvCalcCommon.ConvertMainRateToRateCode2023(lCategory.Code, fActualYear).Contains(lPackLegalReasonCode))
                                {
                                    lFees[1] += lCategory.Fees1;
                                    lFees[2] += lCategory.Fees2;
                                    lFees[3] += lCategory.Fees3;

                                    lBases[1] += lCategory.Base1;
                                    lBases[2] += lCategory.Base2;
                                    lBases[3] += lCategory.Base3;

                                    lTaxes[1] += lCategory.Tax1;
                                    lTaxes[2] += lCategory.Tax2;
                                    lTaxes[3] += lCategory.Tax3;
                                }
                            }
                        }

                        for (int j = 1; j <= 3; j++)
                        {
                            lRowNum = j + 4;
                            lCurrTax = fKpr.GetMoney(31, 20, lRowNum, i, 0);
                            decimal lSumTax = lTaxes[j];
                            if (Math.Abs(lSumTax - lCurrTax) > 0.005m)
                            {
                                AddStdErrorSum(Place14(),
                                ErrorLevel.Critical,
                                $"Сумма страховых взносов за {j}-й месяц согласно разделу 3 с категорией МД ({lSumTax.FineMoneyString(T.MoneyFormat.NoSeparators)}) не совпадает с указанной ({lCurrTax.FineMoneyString(T.MoneyFormat.NoSeparators)}).",
                                $"{Place1Sheet(i, lPackLegalReasonCode)}, 002=1",
                                "061", null,
                                lSumTax, "=", lCurrTax);
                            }
                        }

                        // Only the first matching sheet is checked; any later sheets with the same
                        // code are not visited.
                        return;
                    }
                }
            }
        }
        #endregion
        #region Проверка 19-го раздела РСВ
        private void CheckSection_19()
        {
            bool lCalcFilled = !fIsCorrection || (fCheckType == CheckType.AllCorrs);
            decimal[] lFees = new decimal[4];
            decimal[] lBases = new decimal[4];
            decimal[] lAddFees = new decimal[4];
            decimal[] lAddTaxes = new decimal[4];

            if (lCalcFilled)
            {
                int lSheetsCount = fKpr.GetSheetsCount(4);
                for (int i = 0; i < lSheetsCount; i++)
                {
                    lFees[1] += fKpr.GetMoney("040000900005", i, 0);
                    lFees[2] += fKpr.GetMoney("040000900006", i, 0);
                    lFees[3] += fKpr.GetMoney("040000900007", i, 0);

                    lBases[1] += fKpr.GetMoney("040001100005", i, 0);
                    lBases[2] += fKpr.GetMoney("040001100006", i, 0);
                    lBases[3] += fKpr.GetMoney("040001100007", i, 0);
                }

                foreach (var lCategory in fAddRecs3.Values)
                {
                    lAddFees[1] += lCategory.Fees1;
                    lAddFees[2] += lCategory.Fees2;
                    lAddFees[3] += lCategory.Fees3;

                    lAddTaxes[1] += lCategory.Tax1;
                    lAddTaxes[2] += lCategory.Tax2;
                    lAddTaxes[3] += lCategory.Tax3;
                }

                for (int i = 1; i <= 3; i++)
                {
                    if (Math.Abs(lFees[i] - lAddFees[i]) > 0.015m)
                    {
                        AddStdErrorSum(Place19(),
                        ErrorLevel.Error,
                        $"Для {i}-го месяца не соблюдается контрольное соотношение: сумма по строкам 040 (гр.2, 3, 4) всех листов подраздела 2 р.1 = Сумма выплат и вознаграждений (стр.200) (1, 2, 3 месяц) из Раздела 3.2.2. В указанном месяце сумма по строкам 040 подраздела 2 = {lFees[i].FineMoneyString(T.MoneyFormat.NoSeparators)}; сумма по строкам 200 3.2.2 = {lAddFees[i].FineMoneyString(T.MoneyFormat.NoSeparators)}.",
                        null,
                        "040", "1." + (298 + i).ToString(),
                        lFees[i], "=", lAddFees[i]);
                    }
                }

                for (int i = 1; i <= 3; i++)
                {
                    if (Math.Abs(lBases[i] - lAddTaxes[i]) > 0.015m)
                    {
                        AddStdErrorSum(Place19(),
                        ErrorLevel.Error,
                        $"Для {i}-го месяца не соблюдается контрольное соотношение: сумма по строкам 050 (гр.2, 3, 4) всех листов подраздела 2 р.1 = Сумма выплат и вознаграждений (стр.210) (1, 2, 3 месяц) из Раздела 3.2.2. В указанном месяце сумма по строкам 050 подраздела 2 = {lBases[i].FineMoneyString(T.MoneyFormat.NoSeparators)}; сумма по строкам 210 3.2.2 = {lAddTaxes[i].FineMoneyString(T.MoneyFormat.NoSeparators)}.",
                        null,
                        "050", "0.2." + i,
                        lBases[i], "=", lAddTaxes[i]);
                    }
                }
            }
        }
        #endregion

        #region Вспомогательные функции
        /// <summary>
        /// The Place* helpers only build the location text attached to each error. The overloads
        /// add the category or tariff code and the month number.
        /// </summary>
        private string Place321()
        {
            return "Раздел 3.2.1";
        }

        private string Place321(MainRec aRateRec)
        {
            return $"Раздел 3.2.1, категория {aRateRec.Code}";
        }

        private string Place321(MainRec aRateRec, int aMonth)
        {
            return $"Раздел 3.2.1, категория {aRateRec.Code}, {aMonth}-й месяц";
        }

        private string Place321(int aMonth)
        {
            return $"Раздел 3.2.1, {aMonth}-й месяц";
        }

        private string Place322()
        {
            return "Раздел 3.2.2";
        }

        private string Place322(AddRec aRateRec)
        {
            return $"Раздел 3.2.2, тариф {aRateRec.Code}";
        }

        private string Place322(AddRec aRateRec, int aMonth)
        {
            return $"Раздел 3.2.2, тариф {aRateRec.Code}, {aMonth}-й месяц";
        }

        private string Place11()
        {
            return "Подраздел 1 Раздела 1";
        }

        private string Place14()
        {
            return "Подраздел 4 Раздела 1";
        }

        private string Place19()
        {
            return "Подраздел 2 Раздела 1";
        }

        /// <summary>
        /// Shows the sheet number 1-based, adding the code when one is given; for example, index 0
        /// with code "01" gives "1 (код 01)".
        /// </summary>
        private string Place1Sheet(int aSheetIndex, string aCode = null)
        {
            if (Stuff.IsNullOrEmpty(aCode))
            {
                return (aSheetIndex + 1).ToString();
            }
            else
            {
                return (aSheetIndex + 1).ToString() + " (код " + aCode + ")";
            }
        }
        #endregion
    }
}
