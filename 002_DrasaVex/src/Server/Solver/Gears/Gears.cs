/*
 * Holds a payer's licence state as a table of monthly cells, and holds the solver's answer objects
 * with their conversion to Tr* transfer records. A SolvAccStream is created with every cell empty,
 * filled from loaded fields, then CalcAfterLoad derives LastTimer and IsMoscow. The Fill/Enrich
 * methods then paint timer ranges into the table, and CalcAfterCalc sets HasGrayPeriods. Queries
 * such as GetLicItem, GetBetterItem and IsClosedInPeriod read the finished table. The response
 * classes normalise their limits and counts through SolvUtils before they are copied field by
 * field into records.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Solver.LicsCommon;
using DrasaVex.Domain;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.QueryRecords.Solver;

namespace DrasaVex.Server.Solver.Gears
{
    /// <summary>
    /// One monthly cell of the licence table: the strongest period type painted onto that month
    /// plus the user and worker counts merged into it.
    /// </summary>
    internal class TPeriodItem
    {
        public PeriodItemType ItemType;
        public int UsersCount;
        public int WorkersCount;
    }

    /// <summary>
    /// A payer's account stream, with identity fields, closing month and a licence table indexed by
    /// timer offset from BaseTimer.
    /// </summary>
    internal class SolvAccStream
    {
        public Guid AccStreamID;
        public PersonNature Nature;
        public string AccStreamName;
        public string Inn;
        public string Kpp;
        public TaxPayerTypeEnum Category;
        public string Giin;

        public ReportStreamType AccStreamType;
        public string TaxpayerName;
        public string ContoraCode1;
        public string ContoraCode2;
        public int LastYear;
        public int LastMonth;
        /// <summary>
        /// Derived by CalcAfterLoad from LastYear/LastMonth; 0 means no closing month is set, and
        /// IsClosedInPeriod relies on that.
        /// </summary>
        public int LastTimer;
        public int MaxSingleTimer;
        public bool IsMoscow;
        /// <summary>
        /// Slot i holds the timer BaseTimer + i; the range methods touch only slots 0..120, while
        /// the constructor and CalcAfterCalc cover all 122 slots.
        /// </summary>
        private TPeriodItem[] fLicTable; // индекс таймера "24 216 + 120"
        public bool HasGrayPeriods;

        /// <summary>
        /// Indexes directly with no clamping, unlike GetLicItem, so a timer outside the table makes
        /// the array access throw IndexOutOfRangeException.
        /// </summary>
        public TPeriodItem LicTable(int aTimer) { return fLicTable[aTimer - 24216]; }

        /// <summary>
        /// Every slot gets its own TPeriodItem, so the Enrich methods can mutate cells in place
        /// without null checks.
        /// </summary>
        public SolvAccStream()
        {
            fLicTable = new TPeriodItem[122];
            for (int i = 0; i < 122; i++)
                fLicTable[i] = new TPeriodItem();
        }

        /// <summary>
        /// Must run after the year, month, Nature and Kpp fields are loaded, since both derived
        /// fields depend on them.
        /// </summary>
        internal void CalcAfterLoad()
        {
            //  тимер по полям года-месяца
            if (this.LastYear != 0 || this.LastMonth != 0)
            {
                this.LastTimer = SolvUtils.YearAndMonthToTimer(this.LastYear, this.LastMonth);
            }
            else
            {
                this.LastTimer = 0;
            }
            //  определяем, московский ли это плательщик
            this.IsMoscow = true; // принимаем по умолчанию!!!
            // The payer is non-Moscow only if it is a legal entity with a 9-character KPP whose
            // first two characters are neither 77 nor 99; for example 501001001 gives false, while
            // 771001001, an empty KPP or any individual keeps true.
            if (this.Nature == PersonNature.Legal && Stuff.NotNullOrEmpty(Kpp) && Kpp.Length == 9 && Stuff.Left(Kpp, 2) != "77" && Stuff.Left(Kpp, 2) != "99")
            {
                // Nature==Legal - это юр.лицо
                // NotNullOrEmpty(Kpp) - КПП задан
                // Kpp.Length == 9 && Stuff.Left(Kpp, 2) <> '77' && Stuff.Left(Kpp, 2) <> '99' // иногородняя организация - когда КПП не начинается с 77 или 99
                this.IsMoscow = false;
            }
        }

        /// <summary>
        /// Must run after the Fill/Enrich calls; a single Gray cell anywhere in the table makes
        /// HasGrayPeriods true.
        /// </summary>
        internal void CalcAfterCalc()
        {
            this.HasGrayPeriods = false;
            for (int i = 0; i < 122; i++)
            {
                if (fLicTable[i].ItemType == PeriodItemType.Gray)
                {
                    this.HasGrayPeriods = true;
                    break;
                }
            }
        }

        const int BaseTimer = 24216;
        #region ClipRange
        /// <summary>
        /// подгоняет таймерный диапазон под границы контейнера fLicTable.
        /// если таймерный диапазон выходит вообще за границы - возвращает false и все.
        /// если хоть что-то есть - вернет true и потом рКоренной будет больше или равно 0, а рХвостовой меньше 121 (TableSize)
        /// </summary>
        private static bool ClipRange(int aStartTimer, int aEndTimer, out int rStart, out int rEnd)
        {
            // Example: timers 24200..24400 become offsets -16..184, then are clipped to 0..120 and
            // the method returns true; a start of 24400 gives 184, which is at least 121, so it
            // returns false.
            rStart = aStartTimer - BaseTimer;
            rEnd = aEndTimer - BaseTimer;
            if (rStart < 0)
                rStart = 0;

            if (rEnd >= 121)
                rEnd = 120;

            // A start after the end inside the table (say offsets 84..34) still returns true, and
            // callers' loops then run zero times.
            if (rStart >= 121)
                return false;

            if (rEnd < 0)
                return false;

            return true;
        }

        #endregion// ClipRange()
        /// <summary>
        /// SingleProf always overwrites a cell, while MultiProf overwrites only cells that are not
        /// already SingleProf, so SingleProf outranks MultiProf regardless of call order. Any other
        /// aItemType leaves the cells untouched, and counts are merged only when the type is
        /// written.
        /// </summary>
        internal void EnrichImnsLicTable(int aStartTimer, int aEndTimer, PeriodItemType aItemType, int aUsersCount)
        {
            int si, ei;
            if (!ClipRange(aStartTimer, aEndTimer, out si, out ei)) return;

            for (int i = si; i <= ei; i++)
            {
                TPeriodItem pitem = fLicTable[i];
                switch (aItemType)
                {
                    case PeriodItemType.SingleProf:
                        pitem.ItemType = PeriodItemType.SingleProf;
                        SolvUtils.EnrichInfinable(ref pitem.UsersCount, aUsersCount);
                        break;
                    case PeriodItemType.MultiProf:
                        {
                            if (pitem.ItemType != PeriodItemType.SingleProf)
                            {
                                pitem.ItemType = PeriodItemType.MultiProf;
                                SolvUtils.EnrichInfinable(ref pitem.UsersCount, aUsersCount);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same precedence as EnrichImnsLicTable, but merges the worker count as well as the user
        /// count into each accepted cell.
        /// </summary>
        internal void EnrichIndLicTable(int aStartTimer, int aEndTimer, PeriodItemType aItemType, int aWorkersCount, int aUsersCount)
        {
            int si, ei;
            if (!ClipRange(aStartTimer, aEndTimer, out si, out ei)) return;

            for (int i = si; i <= ei; i++)
            {
                TPeriodItem pitem = fLicTable[i];
                switch (aItemType)
                {
                    case PeriodItemType.SingleProf:
                        pitem.ItemType = PeriodItemType.SingleProf;
                        SolvUtils.EnrichInfinable(ref pitem.WorkersCount, aWorkersCount);
                        SolvUtils.EnrichInfinable(ref pitem.UsersCount, aUsersCount);
                        break;
                    case PeriodItemType.MultiProf:
                        {
                            if (pitem.ItemType != PeriodItemType.SingleProf)
                            {
                                pitem.ItemType = PeriodItemType.MultiProf;
                                SolvUtils.EnrichInfinable(ref pitem.WorkersCount, aWorkersCount);
                                SolvUtils.EnrichInfinable(ref pitem.UsersCount, aUsersCount);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same precedence and user-count merging as EnrichImnsLicTable.
        /// </summary>
        internal void EnrichOtherLicTable(int aStartTimer, int aEndTimer, PeriodItemType aItemType, int aUsersCount)
        {
            int si, ei;
            if (!ClipRange(aStartTimer, aEndTimer, out si, out ei)) return;

            for (int i = si; i <= ei; i++)
            {
                TPeriodItem pitem = fLicTable[i];
                switch (aItemType)
                {
                    case PeriodItemType.SingleProf:
                        pitem.ItemType = PeriodItemType.SingleProf;
                        SolvUtils.EnrichInfinable(ref pitem.UsersCount, aUsersCount);
                        break;
                    case PeriodItemType.MultiProf:
                        {
                            if (pitem.ItemType != PeriodItemType.SingleProf)
                            {
                                pitem.ItemType = PeriodItemType.MultiProf;
                                SolvUtils.EnrichInfinable(ref pitem.UsersCount, aUsersCount);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Unlike the Enrich methods, this sets the type unconditionally with no precedence check,
        /// so it can downgrade a SingleProf cell and leaves counts as they are.
        /// </summary>
        internal void FillLicTable(int aStartTimer, int aEndTimer, PeriodItemType aItemType)
        {
            int si, ei;
            if (!ClipRange(aStartTimer, aEndTimer, out si, out ei)) return;

            for (int i = si; i <= ei; i++)
            {
                TPeriodItem pitem = fLicTable[i];
                pitem.ItemType = aItemType;
            }
        }
        /// <summary>
        /// Combines another stream's table into this one slot by slot over the 121 clipped slots.
        /// </summary>
        internal void EnrichLicTableWithProfPeriods(SolvAccStream aSrcAccStream)
        {
            //  накладываем профессиональные периоды на лиц.таблицу
            //  (даже на серую и пустую - чтобы сразу все продублировать в профессиональные)

            TPeriodItem[] profLic = aSrcAccStream.fLicTable;
            for (int i = 0; i < 121; i++)
            {
                TPeriodItem source = profLic[i];
                TPeriodItem dest = this.fLicTable[i];

                // Only empty or Gray cells are upgraded, and any professional or Gift source
                // becomes SingleProf here; cells already SingleProf, MultiProf or Gift keep their
                // type.
                switch (dest.ItemType)
                {
                    case PeriodItemType.None:
                    case PeriodItemType.Gray:
                        switch (source.ItemType)
                        {
                            case PeriodItemType.SingleProf:
                            case PeriodItemType.MultiProf:
                            case PeriodItemType.Gift:
                                dest.ItemType = PeriodItemType.SingleProf;
                                break;
                        }
                        break;
                }

                // Counts merge for every slot, including slots whose type was not changed.
                SolvUtils.EnrichInfinable(ref dest.UsersCount, source.UsersCount);
            }
        }

        /// <summary>
        /// Clamps instead of failing: timers below BaseTimer map to slot 0 and timers of 24336 and
        /// above to slot 120.
        /// </summary>
        internal TPeriodItem GetLicItem(int aTimer)
        {
            if (fLicTable == null)
                return null; //  защита от ошибок

            if (aTimer < 24216)
                return fLicTable[0]; //  защита от ошибок

            if (aTimer >= 24336)
                return fLicTable[120]; //  защита от ошибок

            return fLicTable[aTimer - 24216];
        }

        /// <summary>
        /// Summarises a timer range into a new TPeriodItem without modifying the table; a range
        /// entirely outside the table yields None with zero counts.
        /// </summary>
        internal TPeriodItem GetBetterItem(int aStartTimer, int aEndTimer)
        {
            //  мы вернем тимерный диапазон которого больше всех другого

            PeriodItemType itemType = PeriodItemType.None;
            int usersCount = 0;
            int workersCount = 0;
            int si, ei;

            if (!ClipRange(aStartTimer, aEndTimer, out si, out ei))
                return new TPeriodItem
                { ItemType = itemType, UsersCount = usersCount, WorkersCount = workersCount };

            for (int i = si; i <= ei; i++)
            {
                TPeriodItem pitem = fLicTable[i];
                // Any SingleProf, MultiProf or Gift cell replaces the result type, so the last
                // such cell in the range wins. For example, Gray, SingleProf, MultiProf gives
                // MultiProf.
                switch (pitem.ItemType)
                {
                    case PeriodItemType.SingleProf:
                    case PeriodItemType.MultiProf:
                    case PeriodItemType.Gift:
                        itemType = pitem.ItemType;
                        break;
                    case PeriodItemType.Gray:
                        // Gray is taken only while no professional or Gift cell has been seen yet,
                        // so Gray never displaces them.
                        switch (itemType)
                        {
                            case PeriodItemType.SingleProf:
                            case PeriodItemType.MultiProf:
                            case PeriodItemType.Gift:
                                break;
                            default:
                                itemType = PeriodItemType.Gray;
                                break;
                        }
                        break;
                }

                // Counts are merged across every cell in the range, whatever each cell's type is.
                SolvUtils.EnrichInfinable(ref workersCount, pitem.WorkersCount);
                SolvUtils.EnrichInfinable(ref usersCount, pitem.UsersCount);
            }

            return new TPeriodItem
            { ItemType = itemType, UsersCount = usersCount, WorkersCount = workersCount };
        }

        /// <summary>
        /// Проверить, пуст ли ГИИН плательщика или нулевой
        /// </summary>
        internal bool GiinIsEmptyOrZero()
        {
            // An absent GIIN and one that B2Validators recognises as zero are treated the same.
            return (Giin.IsNullOrEmpty() || B2Validators.IsZeroFatcaGiin(Giin));
        }

        /// <summary>
        /// Закрыт ли плательщик ДО указанного года и месяца (не включительно)
        /// </summary>
        internal bool IsClosedInPeriod(int aYear, B2WMonth aMonthID)
        {
            // With no closing month set (LastTimer 0), the payer never counts as closed.
            if (LastTimer > 0)
            {
                // Strict comparison: a payer whose last month equals the given month is not yet
                // closed.
                int xTimer = SolvUtils.YearAndMonthToTimer(aYear, aMonthID, true);
                return LastTimer < xTimer;
            }
            return false;
        }
    }

    /// <summary>
    /// Row and sheet limits for a report document, with the messages shown when they are exceeded.
    /// </summary>
    internal class SolvDynResponse
    {
        public SolvPower Power;
        public int RowsLimit;
        public int SheetsLimit;
        public string RowsErrorMessage;
        public string SheetsErrorMessage;

        public TrSolvDynResponse ToTrSolvDynResponse()
        {
            return new TrSolvDynResponse
            {
                Power = this.Power,
                RowsLimit = this.RowsLimit,
                SheetsLimit = this.SheetsLimit,
                RowsErrorMessage = this.RowsErrorMessage,
                SheetsErrorMessage = this.SheetsErrorMessage,
            };
        }

        /// <summary>
        /// Limits of 1000000000 or more after SolvUtils.Deinfinite get no message. Lower limits get
        /// one only if none was preset: licence wording when Power is IsGranted and basic-mode
        /// wording otherwise, each naming the limit in the genitive.
        /// </summary>
        internal void Normalize()
        {
            this.RowsLimit = SolvUtils.Deinfinite(this.RowsLimit);
            this.SheetsLimit = SolvUtils.Deinfinite(this.SheetsLimit);

            if (this.RowsLimit < 1000000000)
            {
                if (this.RowsErrorMessage.IsNullOrEmpty())
                {
                    switch (this.Power)
                    {
                        case SolvPower.IsGranted:
                            this.RowsErrorMessage = "Согласно действующей лицензии, в данном отчетном документе допускается наличие не более " + SolvUtils.RowsCountToString_Genitive(this.RowsLimit) + ".";
                            break;
                        default:
                            this.RowsErrorMessage = "В базовом режиме допускается наличие не более " + SolvUtils.RowsCountToString_Genitive(this.RowsLimit) + ".";
                            break;
                    }
                }
            }
            if (this.SheetsLimit < 1000000000)
            {
                if (this.SheetsErrorMessage.IsNullOrEmpty())
                {
                    switch (this.Power)
                    {
                        case SolvPower.IsGranted:
                            this.SheetsErrorMessage = "Согласно действующей лицензии, в данном отчетном документе допускается наличие не более " + SolvUtils.SheetsCountToString_Genitive(this.SheetsLimit) + ".";
                            break;
                        default:
                            this.SheetsErrorMessage = "В базовом режиме допускается наличие не более " + SolvUtils.SheetsCountToString_Genitive(this.SheetsLimit) + ".";
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Yes/no answer for a single operation, with an optional message and caption.
    /// </summary>
    internal class SolvOperResponse
    {
        public SolvPower Power;
        public bool IsGranted;
        public string ErrorMessage;
        public string ErrorCaption;

        internal void Normalize()
        {
        }

        internal TrSolvOperResponse ToTrSolvOperResponse()
        {
            return new TrSolvOperResponse
            {
                Power = Power,
                IsGranted = IsGranted,
                ErrorCaption = ErrorCaption,
                ErrorMessage = ErrorMessage,
            };
        }

        /// <summary>
        /// Builds a granted answer with no message, defaulting Power to IsGranted.
        /// </summary>
        internal static SolvOperResponse Granted(SolvPower aPower = SolvPower.IsGranted)
        {
            return new SolvOperResponse { Power = aPower, IsGranted = true };
        }
    }

    /// <summary>
    /// Permission-system power plus the last year and month, copied unchanged into the transfer
    /// record.
    /// </summary>
    internal class SolvPermSysResponse
    {
        public SolvPower Power;
        public SolvPermSysPower PowerEx;
        public int LastYear;
        public int LastMonth;

        public TrSolvPermSysResponse ToTrRecord()
        {
            return new TrSolvPermSysResponse
            {
                Power = this.Power,
                PowerEx = this.PowerEx,
                LastYear = this.LastYear,
                LastMonth = this.LastMonth,
            };
        }
    }

    /// <summary>
    /// The licence answer for a payer: power, subtype and the users, workers and KPPs counts.
    /// </summary>
    internal class SolvResponse
    {
        public string ErrorMessage;
        public SolvPower Power;
        public SolvSubType SubType;
        public int UsersCount;
        public int WorkersCount;
        public int KppsCount;

        public TrSolvResponse ToTrSolvResponse()
        {
            return new TrSolvResponse()
            {
                ErrorMessage = ErrorMessage,
                Power = Power,
                SubType = SubType,
                UsersCount = UsersCount,
                WorkersCount = WorkersCount,
                KppsCount = KppsCount,
            };
        }

        /// <summary>
        /// After Deinfinite, users are raised to at least 1 (for example 0 or -5 becomes 1), while
        /// workers and KPPs are not floored.
        /// </summary>
        internal void NormalizeCounts()
        {
            this.UsersCount = SolvUtils.Deinfinite(this.UsersCount);
            if (this.UsersCount <= 0)
                this.UsersCount = 1;

            this.WorkersCount = SolvUtils.Deinfinite(this.WorkersCount);
            this.KppsCount = SolvUtils.Deinfinite(this.KppsCount);
        }
    }

    /// <summary>
    /// Concurrent-use answer with current and maximum users and the current session list.
    /// </summary>
    internal class SolvSharingResponse
    {
        internal class UserRec
        {
            public string Token;
            public DateTime Time;
        }
        public SolvPower Power;
        public bool IsGranted;
        public int CurrUsersCount;
        public int MaxUsersCount;
        public List<UserRec> CurrUsersList;

        public TrSolvSharingResponse ToTrRecord()
        {
            TrSolvSharingResponse result = new TrSolvSharingResponse
            {
                Power = this.Power,
                IsGranted = this.IsGranted,
                CurrUsersCount = this.CurrUsersCount,
                MaxUsersCount = this.MaxUsersCount,

                CurrUsersList = null,
            };

            // A null or empty list both leave CurrUsersList null in the record; otherwise each
            // entry's token and time are copied into a new array.
            if (this.CurrUsersList != null && this.CurrUsersList.Count > 0)
            {
                result.CurrUsersList = new TrSolvSharingResponse_UserRec[this.CurrUsersList.Count];
                for (int i = 0; i < this.CurrUsersList.Count; i++)
                {
                    result.CurrUsersList[i] = new TrSolvSharingResponse_UserRec
                    {
                        Token = this.CurrUsersList[i].Token,
                        Time = this.CurrUsersList[i].Time,
                    };
                }
            }

            return result;
        }
    }
}
