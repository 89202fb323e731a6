/*
 * Computes which license power (Full, Gray basic mode or None) each reporting stream has in each
 * period, and answers solver requests from that. Calculate loads licenses and streams from the
 * database and builds the license indexes. It then fills each stream's per-timer license table in
 * a fixed order: single licenses, multi licenses for Imns and Ind, periods copied from linked NDS
 * or SzvTd streams, and finally a limited number of Gray slots. Requests enter through SolvePeriod
 * or the template-driven dispatchers, which route by stream type and by a template-to-branch map
 * into NDS, Profit, OFR, Taxmon or general logic. FindAccStream caches the resolved stream on each
 * request object, every query relies on Calculate having run, and all instances share the static
 * version timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Solver.LicsCommon;
using DrasaVex.Server.Solver.Server;

namespace DrasaVex.Server.Solver.Gears {
	/// <summary>
	/// Holds the state of one calculation pass: license storage, the stream list and its ID map,
	/// per-family license indexes and the two template maps. Everything except the static fields is
	/// rebuilt by Calculate. The FindLicenses_* helpers return an empty list while their index is
	/// still null.
	/// </summary>
	internal class GearsPlane {

		#region Константы

		/// <summary>
		/// Captions for denied responses: the first when basic (unlicensed) mode forbids an action,
		/// the second when an existing license is too weak, the third when the requested stream
		/// cannot be found.
		/// </summary>
		private const string				cGrayLimitCaption = "Ограничение базового (нелицензионного) режима";
		private const string				cLicenseLimitCaption = "Ограничение действующей лицензии";
		private const string				cErrorCaption = "Ошибка";

		#endregion
		#region Внутренние типы

		/// <summary>Подраздел лицензий, по которому рассчитываются запросы для шаблона документа</summary>
		private enum LicsBranch {
			/// <summary>
			/// General is the fallback that GetValueDef returns for template types absent from
			/// fLicsBranches_ByTemplTypeID, and the dispatchers then use the period-wide solvers.
			/// </summary>
			General,
			Nds,
			Ofr,
			Taxmon,
			Profit,
		}

		/// <summary>Группа ограничений совместной работы с документами</summary>
		private enum SharingGroup {
			/// <summary>
			/// Each member's numeric value is passed as an int group id to the sharing statistics
			/// calls in CheckAndRegisterSharing. Reordering or inserting members changes which
			/// stored records a group reads and writes.
			/// </summary>
			General,
			/// <summary>
			/// BigNdsAffected merges the general period limit with the NDS license limit; see
			/// GetSharingRestrictions.
			/// </summary>
			BigNds, BigNdsAffected,
			Crs,
			Fatca,
			Fuoks,
			Taxmon,
			ProfitAffected,
		}

		/// <summary>Определяет группу отчетности ОФР</summary>
		private enum EnOfrLicsGroup {
			/// <summary>
			/// None selects no subtype family in GetLic_Ofr, so a call with it can only end with
			/// power None.
			/// </summary>
			None,
			Crs,
			Fatca,
		}

		/// <summary>Класс подтипов лицензий, в рамках которого сравниваются подтипы</summary>
		private enum EnBetterSubtypeClass {
			/// <summary>
			/// The class is consulted only when the lower subtype is None; it limits which subtypes
			/// count as an improvement over having nothing yet. All accepts any non-None subtype.
			/// </summary>
			All,
			Fatca,
			Crs,
			Nds,
			Profit,
		}

		#endregion
		#region Поля

		/// <summary>
		/// Recreated on each Calculate call and filled by ReadLicensesFromDB.
		/// </summary>
		private LicStorage									fLics;
		/// <summary>
		/// Kept in database row order, which decides which streams get multi-license places and
		/// Gray slots first.
		/// </summary>
		private List<SolvAccStream>							fAccStreams;
		/// <summary>
		/// Built from fAccStreams by IndexAccStreamsByID; FindAccStream resolves request IDs
		/// against it.
		/// </summary>
		private IReadOnlyDictionary<Guid, SolvAccStream>	fAccStreams_ByID;
		/// <summary>
		/// Keys are a category prefix plus INN and KPP, built by the SolvSubType overload of
		/// BuildKey_CategoryInnKpp. Only NDS streams read this index, in
		/// Calculate_WholePeriod_SingleLicenses.
		/// </summary>
		private MultiMap<string, License>					fIxLics_SImns_CategoryInnKpp;
		/// <summary>
		/// Single Imns licenses keyed by INN/KPP; Profit streams and the remaining stream types
		/// read it during the single-license pass.
		/// </summary>
		private MultiMap<string, License>					fIxLics_SImns_InnKpp;
		/// <summary>
		/// Single Ind licenses keyed by INN/KPP; SzvTd and Profit streams read it.
		/// </summary>
		private MultiMap<string, License>					fIxLics_SInd_InnKpp;
		/// <summary>
		/// NdsJur licenses keyed by INN/KPP; GetLic_Nds searches it.
		/// </summary>
		private MultiMap<string, License>					fIxLics_Nds_InnKpp;
		private MultiMap<string, License>					fIxLics_Profit_InnKpp;
		/// <summary>
		/// The three OFR indexes hold only ByCorporation licenses; stream lookups go through the
		/// INN map and the upper-cased GIIN map in FindLicenses_Ofr_ByAccStream.
		/// </summary>
		private MultiMap<string, License>					fIxLics_Ofr_Inn;
		private MultiMap<string, License>					fIxLics_Ofr_Giin;
		private MultiMap<string, License>					fIxLics_Ofr_InnGiin;
		/// <summary>
		/// Fuoks licenses keyed by INN/KPP; only their term year is checked.
		/// </summary>
		private MultiMap<string, License>					fIxLics_Fuoks_InnKpp;
		/// <summary>
		/// Taxmon licenses keyed by INN/KPP, checked by term year in GetLic_Taxmon.
		/// </summary>
		private MultiMap<string, License>					fIxLics_Taxmon_InnKpp;
		/// <summary>
		/// The PermSys license with the latest term, or null when none exists; SolvePermSys reads
		/// it.
		/// </summary>
		private License										fIxLastPermSysLic;
		/// <summary>
		/// Template type ID to license branch, filled by Init_LicsCalc.
		/// </summary>
		private IReadOnlyDictionary<Guid, LicsBranch>		fLicsBranches_ByTemplTypeID;
		/// <summary>
		/// Template type ID to sharing group, filled by Init_SharingGroups.
		/// </summary>
		private IReadOnlyDictionary<Guid, SharingGroup>		fSharingGroup_ByTemplTypeID;

		/// <summary>
		/// Seventeen periods per year for the license map: each quarter follows its three months,
		/// and Year closes the list. BuildMapForYears sizes each stream's array as years × 17, so
		/// changing this list shifts every map index.
		/// </summary>
		private static B2WMonth[]							cMapPeriods = new B2WMonth[] {
			B2WMonth.Month1, B2WMonth.Month2, B2WMonth.Month3, B2WMonth.Q1,
			B2WMonth.Month4, B2WMonth.Month5, B2WMonth.Month6, B2WMonth.Q2,
			B2WMonth.Month7, B2WMonth.Month8, B2WMonth.Month9, B2WMonth.Q3,
			B2WMonth.Month10, B2WMonth.Month11, B2WMonth.Month12, B2WMonth.Q4,
			B2WMonth.Year };
		/// <summary>
		/// Shared empty result that the finders return while an index is not built.
		/// </summary>
		private static License[]							fEmptyLicensesList = new License[0];
		/// <summary>
		/// Cached timer of the current quarter's last month, where 0 means not yet computed. After
		/// the first GetVersionTimer call it is never recomputed in this process.
		/// </summary>
		private static int									fVersionTimer = 0;

		#endregion
		#region Свойства

		public LicStorage			Lics {
			get { return fLics; }
		}
		public IReadOnlyList<SolvAccStream> AccStreams {
			get { return fAccStreams; }
		}
		public IReadOnlyDictionary<Guid, SolvAccStream> AccStreams_ByID {
			get { return fAccStreams_ByID; }
		}

		#endregion
		#region Код подтверждения

		/// <summary>
		/// Returns a random four-digit code. Random.Next excludes its upper bound, so values run
		/// from 1001 to 9998, inside the range CheckASUAnswer accepts.
		/// </summary>
		internal string GetASUCode() {
			Random				xRandom = new Random();
			return xRandom.Next(1001, 9999).ToString();
		}

		internal bool CheckASUAnswer(string aCode, string aAnswer) {
			int					xCode;
			long				xAnswer, xExpectedAnswer;

			// An unparsable code becomes -1 and fails the range check below.
			xCode = Stable.StableToInt(aCode, -1);
			if (xCode < 1001 || xCode > 9999) {
				return false;
			}
			// An unparsable or negative answer is rejected before the expected value is computed.
			xAnswer = Stable.StableToInt64(aAnswer, -1L);
			if (xAnswer < 0L) {
				return false;
			}
			xExpectedAnswer = GenerateASUAnswer(xCode);
			return xAnswer == xExpectedAnswer;
		}

		/// <summary>
		/// Derives the expected answer from the code alone. It multiplies the code by a fixed
		/// factor and picks five digits of the decimal product at fixed positions counted from its
		/// end: third, sixth, ninth, fourth and second, in that order. It then folds the resulting
		/// five-digit number into a fixed range.
		/// </summary>
		private static long GenerateASUAnswer(long aCode) {
			string				xProduct, xDigits;
			int					xLength;

			xProduct = Stable.StableToString(aCode * 53664961L);
			xLength = xProduct.Length;
			// For any accepted code the product has at least eleven digits (1001 × 53664961 =
			// 53718625961), so the ninth position from the end lies inside the string.
			xDigits = Stuff.XSubstring(xProduct, xLength - 3, 1) + Stuff.XSubstring(xProduct, xLength - 6, 1) + Stuff.XSubstring(xProduct, xLength - 9, 1)
				+ Stuff.XSubstring(xProduct, xLength - 4, 1) + Stuff.XSubstring(xProduct, xLength - 2, 1);
			// (digits + 1234) mod 8997 lies in 0..8996, so the answer always lies in 1001..9997.
			return (Stable.StableToInt64(xDigits, 0L) + 1234L) % 8997L + 1001L;
		}

		#endregion
		#region Расчет

		/// <summary>
		/// Rebuilds all state from the database, and the order matters. The branch and sharing maps
		/// and the indexes must exist before the table passes. Single licenses run first because
		/// the multi-license pass skips timers up to MaxSingleTimer + 2. The post-multi pass copies
		/// licensed periods from NDS and SzvTd streams, so it follows them. Gray slots go last
		/// because they only fill timers that are still None.
		/// </summary>
		public void Calculate() {
			// A new storage each time, so licenses removed from the database disappear with the
			// next calculation.
			fLics = new LicStorage();
			fLics.ReadLicensesFromDB();
			// Streams are reread on every calculation as well; the ID map below is rebuilt from
			// this list.
			fAccStreams = ReadAccStreamsFromDB();
			fAccStreams_ByID = IndexAccStreamsByID(fAccStreams);
			Init_LicsCalc();
			Init_SharingGroups();

			Calculate_IndexLicenses();

			// Marks each stream's timers covered by licenses bound to its own taxpayer keys.
			Calculate_WholePeriod_SingleLicenses();
			// Multi licenses for NDS streams, then for SzvTd streams via the Ind call below.
			Calculate_WholePeriod_MultiLicenses(SolvMainType.Imns);
			Calculate_WholePeriod_MultiLicenses(SolvMainType.Ind);
			// Must run after both multi passes, since it copies the professional periods they
			// produced.
			Calculate_WholePeriod_PostMultiLicenses();
			// Fills unlicensed timers near the current quarter with Gray slots and finishes each
			// stream's table.
			Calculate_WholePeriod_CalcGrays();
		}

		/// <summary>
		/// Requests for the global "other" period skip the calendar logic and look at a window
		/// around the current version timer instead.
		/// </summary>
		internal SolvResponse SolvePeriod(SolvRequestData aRequest) {
			if (SolvUtils.IsGlobalOtherPeriod(aRequest.PeriodID) == true) {
				return SolveGlobalOtherPeriod(aRequest);
			} else {
				return SolveRegularPeriod(aRequest);
			}
		}

		/// <summary>
		/// Resolves the stream and hands OFR and Taxmon streams to their own license logic. For
		/// other streams it reads the precomputed license table. An unknown stream or a period
		/// without a table item gives the empty None response.
		/// </summary>
		private SolvResponse SolveRegularPeriod(SolvRequestData aRequest) {
			SolvAccStream				xAccStream;
			TPeriodItem					xLic;
			SolvUtils.PeriodTimers		xPeriodTimers;
			int							x2NMYearTimer;
			SolvResponse				xResponse;
			int							xDocsLimitForGrayPeriod;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptyResponse();
			}

			// These stream types never consult the license table.
			switch (xAccStream.AccStreamType) {
			case ReportStreamType.FatcaClient:
				return SolveRegularPeriod_Ofr(aRequest);
			case ReportStreamType.Taxmon:
				return SolveRegularPeriod_Taxmon(aRequest);
			case ReportStreamType.Uslugi:
			case ReportStreamType.Fyuo:
			case ReportStreamType.SooBk:
				// 1000000000 serves as the unlimited count throughout this class.
				return new SolvResponse() { Power = SolvPower.Full, UsersCount = 1000000000 };
			}

			// Анализ состояния дел с лицензиями в указанном периоде
			xLic = null;
			// Start and End are timers of the period's first and last months.
			xPeriodTimers = SolvUtils.PeriodToTimer(aRequest.PeriodYear, aRequest.PeriodMonthID);

			// ежемесячные и ежеквартальные периоды
			if ((xPeriodTimers.End - xPeriodTimers.Start + 1) <= 3) {
				xLic = xAccStream.GetLicItem(xPeriodTimers.End);

			// годовой период
			} else if (aRequest.PeriodMonthID == B2WMonth.Year) {
				x2NMYearTimer = SolvUtils.YearAndMonthToTimer(aRequest.PeriodYear, B2WMonth.Month3);
				xLic = xAccStream.GetBetterItem(x2NMYearTimer, xPeriodTimers.End);
			} else {
				// Other multi-month periods, such as a half-year, take the best item over their
				// whole span.
				xLic = xAccStream.GetBetterItem(xPeriodTimers.Start, xPeriodTimers.End);
			}

			// GetLicItem and GetBetterItem can return null, which is reported as no power.
			if (xLic == null) {
				return EmptyResponse();
			}

			// Копирование ответа из вычисленной записи лицензирования
			xResponse = new SolvResponse();
			xResponse.UsersCount = xLic.UsersCount;
			switch (xLic.ItemType) {
			case PeriodItemType.SingleProf:
			case PeriodItemType.MultiProf:
			case PeriodItemType.Gift:
				xResponse.Power = SolvPower.Full;
				// SzvTd carries a workers count, and SalaryReport reuses the item's WorkersCount
				// as its KPP count.
				switch (xAccStream.AccStreamType) {
				case ReportStreamType.SzvTd:
					xResponse.WorkersCount = xLic.WorkersCount;
					break;
				case ReportStreamType.SalaryReport:
					xResponse.KppsCount = xLic.WorkersCount;
					break;
				}
				break;
			// Gray items on SzvTd and SalaryReport streams give basic mode with a count of one. On
			// other streams basic mode holds only if GetDocsLimitForGrayPeriod allows at least one
			// document; an NDS stream asked for Month1 gets a limit of 0, so its Gray item becomes
			// None.
			case PeriodItemType.Gray:
				switch (xAccStream.AccStreamType) {
				case ReportStreamType.SzvTd:
					xResponse.Power = SolvPower.Gray;
					xResponse.WorkersCount = 1;
					break;
				case ReportStreamType.SalaryReport:
					xResponse.Power = SolvPower.Gray;
					xResponse.KppsCount = 1;
					break;
				default:
					xDocsLimitForGrayPeriod = GetDocsLimitForGrayPeriod(aRequest);
					if (xDocsLimitForGrayPeriod == 0) {
						xResponse.Power = SolvPower.None;
					} else {
						xResponse.Power = SolvPower.Gray;
					}
					break;
				}
				break;
			case PeriodItemType.None:
				xResponse.Power = SolvPower.None;
				break;
			default:
				xResponse.Power = SolvPower.None;
				break;
			}

			xResponse.NormalizeCounts();
			return xResponse;
		}

		/// <summary>
		/// Response used when no stream or no license item is found: no power and zero counts.
		/// </summary>
		private static SolvResponse EmptyResponse() {
			return new SolvResponse {
				Power = SolvPower.None,
				UsersCount = 0,
				WorkersCount = 0
			};
		}

		/// <summary>
		/// Default dynamic response: no power, one row and one sheet.
		/// </summary>
		private static SolvDynResponse EmptyDynResponse() {
			var xResponse = new SolvDynResponse {
				Power = SolvPower.None,
				RowsLimit = 1,
				SheetsLimit = 1
			};
			xResponse.Normalize();
			return xResponse;
		}

		/// <summary>
		/// This empty operation response is granted even though its power is None.
		/// </summary>
		private static SolvOperResponse EmptyOperResponse() {
			var xResponse = new SolvOperResponse {
				Power = SolvPower.None,
				IsGranted = true
			};
			xResponse.Normalize();
			return xResponse;
		}

		/// <summary>
		/// Answers requests for the global "other" period. With version timer V the best item is
		/// searched over V-15 through V+3. FatcaClient streams, which elsewhere go through the OFR
		/// logic, get full unlimited power here.
		/// </summary>
		private SolvResponse SolveGlobalOtherPeriod(SolvRequestData aRequest) {
			SolvAccStream				xAccStream;
			int							xGrayTimer, xVersionTimer;
			TPeriodItem					xBetterItem;
			SolvResponse				xResponse;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptyResponse();
			}

			// Unlike SolveRegularPeriod, FatcaClient gets no OFR license check on this path.
			switch (xAccStream.AccStreamType) {
			case ReportStreamType.FatcaClient:
				return new SolvResponse() { Power = SolvPower.Full, UsersCount = 1000000000 };
			case ReportStreamType.Uslugi:
			case ReportStreamType.Fyuo:
			case ReportStreamType.SooBk:
				return new SolvResponse() { Power = SolvPower.Full, UsersCount = 1000000000 };
			}

			// The +3, then -3 - 12, set the window's two ends relative to the version timer.
			xVersionTimer = GetVersionTimer() + 3;
			xGrayTimer = xVersionTimer - 3 - 12;
			xBetterItem = xAccStream.GetBetterItem(xGrayTimer, xVersionTimer);

			if (xBetterItem == null) {
				return EmptyResponse();
			}

			switch (xBetterItem.ItemType) {
			case PeriodItemType.SingleProf:
			case PeriodItemType.MultiProf:
			case PeriodItemType.Gift:
				xResponse = new SolvResponse { Power = SolvPower.Full, UsersCount = xBetterItem.UsersCount };
				switch (xAccStream.AccStreamType) {
				case ReportStreamType.SzvTd:
					xResponse.WorkersCount = xBetterItem.WorkersCount;
					break;
				case ReportStreamType.SalaryReport:
					xResponse.KppsCount = xBetterItem.WorkersCount;
					break;
				}
				break;
			case PeriodItemType.Gray:
				// Gray is reported here without checking the document limit, so unlike the regular
				// path it never turns into None.
				xResponse = new SolvResponse { Power = SolvPower.Gray };
				switch (xAccStream.AccStreamType) {
				case ReportStreamType.SzvTd:
					xResponse.WorkersCount = 1;
					break;
				case ReportStreamType.SalaryReport:
					xResponse.KppsCount = 1;
					break;
				}
				break;
			default:
				xResponse = new SolvResponse { Power = SolvPower.None };
				break;
			}

			xResponse.NormalizeCounts();
			return xResponse;
		}
		
		/// <summary>
		/// Returns how many documents basic (Gray) mode allows in one period of the request's
		/// stream. The stream type sets three tiers (decade, month and quarter), and the period
		/// kind picks one. Month1–Month12 take the decade tier, Q1–Q3 and MonthZero the month tier,
		/// Q4 and QZero the quarter tier, Year and H1 1000000000, and any other period 0. An
		/// unknown stream gives 0. A non-Moscow stream of an unlisted type gets 7 for Q2 and 11 for
		/// Q4.
		/// </summary>
		internal int GetDocsLimitForGrayPeriod(SolvRequestData aRequest) {
			int					xLimitForDecade = 0;
			int					xLimitForMonth = 0;
			int					xLimitForQu = 0;
			int					xLimitForHy = 0;
			int					xLimitForYear = 0;
			SolvAccStream		xAccStream;
			bool				xIsMoscow;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return 0;
			}

			xIsMoscow = xAccStream.IsMoscow;

			switch (xAccStream.AccStreamType) {
			// A zero tier denies basic mode entirely; for NDS this covers every monthly period.
			case ReportStreamType.Nds:				// НДС
				xLimitForDecade = 0;
				xLimitForMonth = xIsMoscow ? 2 : 2;
				xLimitForQu = 3;
				break;
			case ReportStreamType.Profit:			// Прибыль
				xLimitForDecade = 1;
				xLimitForMonth = xIsMoscow ? 1 : 1;
				xLimitForQu = 1;
				break;
			case ReportStreamType.CapitalFee:		// НДФЛ
				xLimitForDecade = 1;
				xLimitForMonth = xIsMoscow ? 1 : 1;
				xLimitForQu = 1;
				break;
			case ReportStreamType.SzvTd:			// СЗВ-ТД
				// 1000000000 tiers act as no document limit for this stream type.
				xLimitForDecade = 1000000000;
				xLimitForMonth = 1000000000;
				xLimitForQu = 1000000000;
				break;
			case ReportStreamType.SalaryReport:		// Справки о зарплате
				xLimitForDecade = 2;
				xLimitForMonth = 2;
				xLimitForQu = 2;
				break;
			case ReportStreamType.Personnel:
				xLimitForDecade = 1000000000;
				xLimitForMonth = 1000000000;
				xLimitForQu = 1000000000;
				break;
			case ReportStreamType.FatcaClient:		// Fatca
				xLimitForDecade = 2;
				xLimitForMonth = 2;
				xLimitForQu = 2;
				break;
			case ReportStreamType.Taxmon:
				xLimitForDecade = 1;
				xLimitForMonth = 1;
				xLimitForQu = 1;
				break;
			default:
				xLimitForDecade = 1;
				xLimitForMonth = xIsMoscow ? 6 : 7;
				xLimitForQu = 11;
				break;
			}

			// Лимит для годового периода фиксирован, не привязан к типу комплекта отчетности
			xLimitForHy = 1000000000;
			xLimitForYear = 1000000000;

			// Only this switch consults the period kind; the tiers above depend on the stream
			// alone.
			switch (aRequest.PeriodMonthID) {
			case B2WMonth.Q1:
			case B2WMonth.Q2:
			case B2WMonth.Q3:
				return xLimitForMonth;
			case B2WMonth.Q4:
				return xLimitForQu;
			case B2WMonth.Month1:
			case B2WMonth.Month2:
			case B2WMonth.Month3:
			case B2WMonth.Month4:
			case B2WMonth.Month5:
			case B2WMonth.Month6:
			case B2WMonth.Month7:
			case B2WMonth.Month8:
			case B2WMonth.Month9:
			case B2WMonth.Month10:
			case B2WMonth.Month11:
			case B2WMonth.Month12:
				return xLimitForDecade;
			case B2WMonth.MonthZero:
				return xLimitForMonth;
			case B2WMonth.QZero:
				return xLimitForQu;
			case B2WMonth.Year:
				return xLimitForHy;
			case B2WMonth.H1:
				return xLimitForYear;
			default:
				return 0;
			}
		}

		/// <summary>
		/// Tells whether aHighSubType ranks strictly above aLowSubType on one of four ladders.
		/// Fatca club: ByEdit or OfrFull, then ByTurn, CorrByTurn, CorrByTurntype. CRS: Edustrtype,
		/// Edustrson, Edusreal1, Edusreal5. NDS: CorrectOrg, CorrectStd, CorrectFull, Full. Profit:
		/// CorrectOrg, CorrectStd, Full. Equal subtypes, subtypes from different ladders and a low
		/// subtype at the top of its ladder give false. So NdsCorrectStd to NdsFull is true, and
		/// NdsFull to NdsCorrectFull is false.
		/// </summary>
		private static bool IsBetterSubtype(EnBetterSubtypeClass aClass, SolvSubType aLowSubType, SolvSubType aHighSubType) {
			switch (aLowSubType) {
			case SolvSubType.ClubFatcaByEdit:
			// ByEdit and OfrFull share a rank, so neither replaces the other.
			case SolvSubType.ClubOfrFull:					return aHighSubType == SolvSubType.ClubFatcaByTurn || aHighSubType == SolvSubType.ClubFatcaCorrByTurn || aHighSubType == SolvSubType.ClubFatcaCorrByTurntype;
			case SolvSubType.ClubFatcaByTurn:				return aHighSubType == SolvSubType.ClubFatcaCorrByTurn || aHighSubType == SolvSubType.ClubFatcaCorrByTurntype;
			case SolvSubType.ClubFatcaCorrByTurn:			return aHighSubType == SolvSubType.ClubFatcaCorrByTurntype;
			case SolvSubType.MyOfrEdustrtype:				return aHighSubType == SolvSubType.MyOfrEdustrson || aHighSubType == SolvSubType.MyOfrEdusreal1 || aHighSubType == SolvSubType.MyOfrEdusreal5;
			case SolvSubType.MyOfrEdustrson:				return aHighSubType == SolvSubType.MyOfrEdusreal1 || aHighSubType == SolvSubType.MyOfrEdusreal5;
			case SolvSubType.MyOfrEdusreal1:				return aHighSubType == SolvSubType.MyOfrEdusreal5;
			case SolvSubType.NdsCorrectOrg:					return aHighSubType == SolvSubType.NdsCorrectStd || aHighSubType == SolvSubType.NdsCorrectFull || aHighSubType == SolvSubType.NdsFull;
			case SolvSubType.NdsCorrectStd:					return aHighSubType == SolvSubType.NdsCorrectFull || aHighSubType == SolvSubType.NdsFull;
			case SolvSubType.NdsCorrectFull:				return aHighSubType == SolvSubType.NdsFull;
			case SolvSubType.ProfitCorrectOrg:				return aHighSubType == SolvSubType.ProfitCorrectStd || aHighSubType == SolvSubType.ProfitFull;
			case SolvSubType.ProfitCorrectStd:				return aHighSubType == SolvSubType.ProfitFull;
			// Only from None does aClass matter: it picks the ladder whose members count as
			// better.
			case SolvSubType.None:
				switch (aClass) {
				case EnBetterSubtypeClass.All:				return (aHighSubType != SolvSubType.None);
				case EnBetterSubtypeClass.Fatca:			return aHighSubType == SolvSubType.ClubFatcaByEdit || aHighSubType == SolvSubType.ClubFatcaByTurn || aHighSubType == SolvSubType.ClubFatcaCorrByTurn || aHighSubType == SolvSubType.ClubFatcaCorrByTurntype || aHighSubType == SolvSubType.ClubOfrFull;
				case EnBetterSubtypeClass.Crs:				return aHighSubType == SolvSubType.MyOfrEdustrtype || aHighSubType == SolvSubType.MyOfrEdustrson || aHighSubType == SolvSubType.MyOfrEdusreal1 || aHighSubType == SolvSubType.MyOfrEdusreal5;
				case EnBetterSubtypeClass.Nds:				return aHighSubType == SolvSubType.NdsCorrectOrg || aHighSubType == SolvSubType.NdsCorrectStd || aHighSubType == SolvSubType.NdsCorrectFull || aHighSubType == SolvSubType.NdsFull;
				case EnBetterSubtypeClass.Profit:			return aHighSubType == SolvSubType.ProfitCorrectOrg || aHighSubType == SolvSubType.ProfitCorrectStd || aHighSubType == SolvSubType.ProfitFull;
				default:									return false;
				}
			}

			return false;
		}

		/// <summary><para>Возвращает комплект отчетности, "стоящий" за переданным ID. Метод реализован с кэшированием найденных результатов в рамках
		/// однопоточного запроса к решателю: при первом вызове происходит поиск по списку комплектов отчетности, после чего найденная ссылка
		/// сохраняется в соответствующем поле переменной aRequest. При последующих вызовах, если поле содержит ненулевое значение, сразу же
		/// возвращается его содержимое, в противном случае — повторяется поиск.</para>
		/// <para>Возвращаемое значение null означает, что в списке комплектов отчетности нет записи с требуемым кодом (передан некорректный
		/// код комплекта отчетности).</para></summary>
		/// <param name="aRequest">Объект с данными запроса решателю</param>
		/// <returns>Вычисленный комплект отчетности либо null, если по ИД не было найдено совпадений</returns>
		private SolvAccStream FindAccStream(SolvRequestData aRequest) {
			if (aRequest == null) {
				return null;
			}

			if (aRequest.AccStream != null) {
				return aRequest.AccStream;
			}

			aRequest.AccStream = AccStreams_ByID.GetValueDef(aRequest.AccStreamID);
			return aRequest.AccStream;
		}

		/// <summary>
		/// True when a Fuoks license bound to the stream's INN and KPP has a term year at or after
		/// the requested year, and false for an unknown stream. The term month is ignored.
		/// </summary>
		private bool HasAppropriateFuoksLic(SolvRequestData aRequest) {
			SolvAccStream xAccStream;
			bool xHasFuoksLicForYear = false;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return false;
			}

			xHasFuoksLicForYear = false;
			foreach (License xLic_FuoksInnKpp in FindLicenses_Fuoks_InnKpp(xAccStream.Inn, xAccStream.Kpp)) {
				if (xLic_FuoksInnKpp.TermYear >= aRequest.PeriodYear) {
					xHasFuoksLicForYear = true;
					break;
				}
			}
			return xHasFuoksLicForYear;
		}

		#endregion
		#region Внешние методы: расчет составляющих запросов решателю

		/// <summary>
		/// Behaves like SolvePeriod, with one difference. A quarterly request on an NDS stream
		/// whose period power is not Full is raised to Full when an NDS license, or failing that a
		/// Profit license, covers the period. Only Power is raised; counts and subtype stay those
		/// of the period response.
		/// </summary>
		internal SolvResponse SolvePeriodForDecoration(SolvRequestData aRequest) {
			SolvResponse		xResponse;

			if (SolvUtils.IsGlobalOtherPeriod(aRequest.PeriodID) == true) {
				return SolveGlobalOtherPeriod(aRequest);
			}

			xResponse = SolveRegularPeriod(aRequest);

			if (xResponse.Power != SolvPower.Full) {
				switch (aRequest.PeriodMonthID) {
				case B2WMonth.Q1:
				case B2WMonth.Q2:
				case B2WMonth.Q3:
				case B2WMonth.Q4:
					SolvAccStream xAccStream;
					xAccStream = FindAccStream(aRequest);
					if (xAccStream != null && xAccStream.AccStreamType == ReportStreamType.Nds) {
						// Both extra checks use the request's own period timer, with no quarter
						// shift.
						SolvResponse xLic_NDS = GetLic_Nds(FindAccStream(aRequest), aRequest.PeriodTimer());
						if (xLic_NDS.Power == SolvPower.Full) {
							xResponse.Power = SolvPower.Full;
						} else {
							SolvResponse xLic_Prof = GetLic_Profit(FindAccStream(aRequest), aRequest.PeriodTimer());
							if (xLic_Prof.Power == SolvPower.Full) {
								xResponse.Power = SolvPower.Full;
							}
						}
					}
					break;
				}
			}

			return xResponse;
		}

		/// <summary>
		/// Picks the license logic by template type. A Taxmon stream always uses the Taxmon logic
		/// regardless of template, and unmapped templates fall back to SolvePeriod.
		/// </summary>
		internal SolvResponse SolvePeriodAndDocument(SolvRequestData aRequest) {
			SolvAccStream	xAccStream;
			LicsBranch		xBranch;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream != null && xAccStream.AccStreamType == ReportStreamType.Taxmon) {
				return SolveForPeriodAndDoc_Taxmon(aRequest);
			}

			// Template types not in the branch map use the General branch.
			xBranch = fLicsBranches_ByTemplTypeID.GetValueDef(aRequest.TemplTypeID, LicsBranch.General);

			switch (xBranch) {
			case LicsBranch.Nds:			return SolveForPeriodAndDoc_Nds(aRequest);
			case LicsBranch.Profit:			return SolveForPeriodAndDoc_Profit(aRequest);
			case LicsBranch.Ofr:			return SolveForPeriodAndDoc_Ofr(aRequest);		// отчетность о финансовых организациях
			case LicsBranch.Taxmon:			return SolveForPeriodAndDoc_Taxmon(aRequest);
			default:
				return SolvePeriod(aRequest);
			}
		}

		/// <summary>
		/// Returns row and sheet limits for a document. It routes like SolvePeriodAndDocument, with
		/// SolveDynamicsForDoc_General as the fallback.
		/// </summary>
		internal SolvDynResponse SolveDynamicsForDocument(SolvRequestData aRequest) {
			SolvAccStream			xAccStream;
			LicsBranch				xBranch;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream != null && xAccStream.AccStreamType == ReportStreamType.Taxmon) {
				return SolveDynamicsForDoc_Taxmon(aRequest);
			}

			xBranch = fLicsBranches_ByTemplTypeID.GetValueDef(aRequest.TemplTypeID, LicsBranch.General);

			switch (xBranch) {
			case LicsBranch.Nds:			return SolveDynamicsForDoc_Nds(aRequest);
			case LicsBranch.Profit:			return SolveDynamicsForDoc_Profit(aRequest);
			case LicsBranch.Ofr:			return SolveDynamicsForDoc_Ofr(aRequest);		// отчетность о финансовых организациях
			case LicsBranch.Taxmon:			return SolveDynamicsForDoc_Taxmon(aRequest);
			default:
				return SolveDynamicsForDoc_General(aRequest);
			}
		}

		/// <summary>
		/// Decides whether a new document may be created, routing like SolvePeriodAndDocument.
		/// </summary>
		internal SolvOperResponse CanCreateDoc(SolvRequestData aRequest) {
			SolvAccStream			xAccStream;
			LicsBranch				xBranch;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream != null && xAccStream.AccStreamType == ReportStreamType.Taxmon) {
				return SolveCanCreateDoc_Taxmon(aRequest);
			}

			xBranch = fLicsBranches_ByTemplTypeID.GetValueDef(aRequest.TemplTypeID, LicsBranch.General);

			switch (xBranch) {
			case LicsBranch.Nds:			return SolveCanCreateDoc_Nds(aRequest);
			case LicsBranch.Profit:			return SolveCanCreateDoc_Profit(aRequest);
			case LicsBranch.Ofr:			return SolveCanCreateDoc_Ofr(aRequest);		// отчетность о финансовых организациях
			case LicsBranch.Taxmon:			return SolveCanCreateDoc_Taxmon(aRequest);
			default:
				return SolveCanCreateDoc_General(aRequest);
			}
		}

		/// <summary>
		/// Passes straight through to the server portal.
		/// </summary>
		internal string GetDbAnchor(bool aCreateIfNotExists) {
			return SolverToServerPortal.Server.GetDbAnchor(aCreateIfNotExists);
		}

		/// <summary>Определяет состояние лицензии системы прав доступа по лицензии с наибольшим сроком действия.</summary>
		internal SolvPermSysResponse SolvePermSys() {
			// Without any PermSys license the state is Unknown with zero term values.
			if (fIxLastPermSysLic == null) {
				return new SolvPermSysResponse { Power = SolvPower.None, PowerEx = SolvPermSysPower.Unknown, LastYear = 0, LastMonth = 0 };
			}
			int xVersionTimer = GetVersionTimer();
			// While the current quarter's last-month timer has not passed the license's term timer
			// the system is running. After that it is licensed but past its limits, still with
			// Full power.
			if (xVersionTimer <= fIxLastPermSysLic.GetTimer()) {
				return new SolvPermSysResponse { Power = SolvPower.Full, PowerEx = SolvPermSysPower.LicensedAndRunning, LastYear = fIxLastPermSysLic.TermYear, LastMonth = fIxLastPermSysLic.TermMonth };
			}
			return new SolvPermSysResponse { Power = SolvPower.Full, PowerEx = SolvPermSysPower.LicensedButAfterLimits, LastYear = fIxLastPermSysLic.TermYear, LastMonth = fIxLastPermSysLic.TermMonth };
		}

		/// <summary>Сверяет сохраненный в БД признак активности системы прав доступа с наличием лицензии на нее и при расхождении обновляет признак.</summary>
		internal int CheckForPermActivation() {
			// Returns 1 when the stored flag was switched on, -1 when switched off and 0 when it
			// already matched. The system counts as active when at least one PermSys license
			// exists among all loaded licenses.
			const int		xNoChange = 0, xActivated = 1, xDeactivated = -1;
			bool			xSavedPermState, xCurrentPermState;

			xSavedPermState = SolverToServerPortal.Server.IsPermSystemActive();
			xCurrentPermState = Lics.AllLics.Any(x => x.MainType == SolvMainType.PermSys);
			if (xSavedPermState != xCurrentPermState) {
				if (xCurrentPermState == true) {
					SolverToServerPortal.Server.SetActivationOfPermSystem(true);
					return xActivated;
				} else {
					SolverToServerPortal.Server.SetActivationOfPermSystem(false);
					return xDeactivated;
				}
			}
			return xNoChange;
		}

		/// <summary>Определяет возможность выполнения действий над документами, которые доступны в пользовательском интерфейсе.</summary>
		internal SolvOperResponse SolveOperation(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			LicsBranch			xBranch;

			xAccStream = FindAccStream(aRequest);

			// The Taxmon path returns its response as is, without the Normalize call the other
			// branches get below.
			if (xAccStream != null && xAccStream.AccStreamType == ReportStreamType.Taxmon) {
				return SolveOperation_Taxmon(aRequest);
			}

			SolvOperResponse xResp = null;
			xBranch = fLicsBranches_ByTemplTypeID.GetValueDef(aRequest.TemplTypeID, LicsBranch.General);

			switch (xBranch) {
			case LicsBranch.Nds:			xResp = SolveOperation_Nds(aRequest); break;
			case LicsBranch.Profit:			xResp = SolveOperation_Profit(aRequest); break;
			case LicsBranch.Ofr:			xResp = SolveOperation_Ofr(aRequest); break;		// отчетность о финансовых организациях
			case LicsBranch.Taxmon:			xResp = SolveOperation_Taxmon(aRequest); break;
			default:
				xResp = SolveOperation_General(aRequest);
				break;
			}

			xResp.Normalize();
			return xResp;
		}
		#endregion
		#region Карта лицензий

		/// <summary>
		/// Builds the license map: one entry per stream from the map query and, for each requested
		/// year, 17 periods in cMapPeriods order. A null or empty year list returns the streams
		/// without filling any periods.
		/// </summary>
		internal LMapStorage BuildMapForYears(List<int> aYears) {
			LMapStorage			xStorage;
			int					xPeriodsCount;
			int					xIndex;

			xStorage = new LMapStorage();
			FillMapWithAccStreams(xStorage);
			if (aYears == null || aYears.Count == 0) {
				return xStorage;
			}

			// The index carries on across years, so with two years the second year's Month1 lands
			// at slot 17.
			xPeriodsCount = aYears.Count * cMapPeriods.Length;
			foreach (LMapAccStream xMapStream in xStorage.AccStreams) {
				xMapStream.Periods = new LMapPeriod[xPeriodsCount];
				xIndex = -1;
				foreach (int xYear in aYears) {
					// xIndex is advanced inside FillYearOfMap, so years must be filled in list
					// order.
					FillYearOfMap(xMapStream, xYear, ref xIndex);
				}
			}
			return xStorage;
		}

		/// <summary>
		/// Reads the map's stream rows. It uses the same columns as ReadAccStreamsFromDB plus
		/// taxpayer, subject and main-organization IDs, and calls no CalcAfterLoad. License values
		/// for these rows come from the solver streams matched by ID.
		/// </summary>
		private void FillMapWithAccStreams(LMapStorage aStorage) {

			OiDataTable xTbl = SolverToServerPortal.Server.GetAccStreamsForMapSolver();
			OiDataColumn xCol_ID = xTbl.FindColumn("AccStreamID");
			OiDataColumn xCol_Nature = xTbl.FindColumn("Nature");
			OiDataColumn xCol_Name = xTbl.FindColumn("AccStreamName");
			OiDataColumn xCol_Inn = xTbl.FindColumn("Inn");
			OiDataColumn xCol_Kpp = xTbl.FindColumn("Kpp");
			OiDataColumn xCol_Category = xTbl.FindColumn("Category");
			OiDataColumn xCol_Giin = xTbl.FindColumn("Giin");
			OiDataColumn xCol_Type = xTbl.FindColumn("AccStreamType");
			OiDataColumn xCol_TaxpayerName = xTbl.FindColumn("TaxpayerName");
			OiDataColumn xCol_ContoraCode1 = xTbl.FindColumn("ContoraCode1");
			OiDataColumn xCol_ContoraCode2 = xTbl.FindColumn("ContoraCode2");
			OiDataColumn xCol_LastYear = xTbl.FindColumn("LastYear");
			OiDataColumn xCol_LastMonth = xTbl.FindColumn("LastMonth");
			OiDataColumn xCol_TaxpayerID = xTbl.FindColumn("TaxpayerID");
			OiDataColumn xCol_SubjectID = xTbl.FindColumn("SubjectID");
			OiDataColumn xCol_MainOrgSubjectID = xTbl.FindColumn("MainOrgSubjectID");

			foreach (OiDataRow xRow in xTbl.Rows) {
				var				xMapStream = new LMapAccStream();
				xMapStream.AccStreamID = xRow.GetGuid(xCol_ID);
				xMapStream.Nature = xRow.GetEnum32<PersonNature>(xCol_Nature);
				xMapStream.AccStreamName = xRow.GetString(xCol_Name);
				xMapStream.Inn = xRow.GetString(xCol_Inn);
				xMapStream.Kpp = xRow.GetString(xCol_Kpp);
				xMapStream.Category = xRow.GetEnum32<TaxPayerTypeEnum>(xCol_Category);
				xMapStream.Giin = xRow.GetString(xCol_Giin);
				xMapStream.AccStreamType = xRow.GetEnum32<ReportStreamType>(xCol_Type);
				xMapStream.TaxpayerName = xRow.GetString(xCol_TaxpayerName);
				xMapStream.ContoraCode1 = xRow.GetString(xCol_ContoraCode1);
				xMapStream.ContoraCode2 = xRow.GetString(xCol_ContoraCode2);
				xMapStream.LastYear = xRow.GetNuInt32(xCol_LastYear).Denull();
				xMapStream.LastMonth = xRow.GetNuInt32(xCol_LastMonth).Denull();
				xMapStream.TaxpayerID = xRow.GetNuGuid(xCol_TaxpayerID);
				xMapStream.SubjectID = xRow.GetNuGuid(xCol_SubjectID);
				xMapStream.MainOrgSubjectID = xRow.GetNuGuid(xCol_MainOrgSubjectID);

				aStorage.AccStreams.Add(xMapStream);
			}
		}

		/// <summary>
		/// Fills one year of a map stream. Each period gets power, subtype and counts from
		/// SolvePeriod, a closed flag from the solver stream with the same ID, and extra license
		/// markers for NDS and FatcaClient streams.
		/// </summary>
		private void FillYearOfMap(LMapAccStream aMapStream, int aYear, ref int rIndex) {
			LMapPeriod				xPeriod;
			SolvRequestData			xRequest;
			SolvResponse			xResponse;
			SolvAccStream			xAccStream;
			List<LMapSpecial>		xSpecs;

			foreach (B2WMonth xMonth in cMapPeriods) {
				xPeriod = new LMapPeriod { Year = aYear, Period = (int)xMonth };
				rIndex = rIndex + 1;
				aMapStream.Periods[rIndex] = xPeriod;

				// A fresh request per period, so FindAccStream's cache never carries over between
				// periods.
				xRequest = new SolvRequestData(aMapStream.AccStreamID, aYear, xMonth);
				xResponse = SolvePeriod(xRequest);
				if (xResponse != null) {
					xPeriod.Power = xResponse.Power;
					xPeriod.SubType = xResponse.SubType;
					xPeriod.Users = xResponse.UsersCount;
					xPeriod.Workers = xResponse.WorkersCount;
				}

				// When no solver stream has this ID, IsClosed keeps its default value.
				xAccStream = FindAccStream(xRequest);
				if (xAccStream != null) {
					xPeriod.IsClosed = xAccStream.IsClosedInPeriod(aYear, xMonth);
				}

				xSpecs = null;
				// NDS streams list any full NDS and Profit licenses; FatcaClient streams list full
				// Fatca and CRS licenses.
				switch (aMapStream.AccStreamType) {
				case ReportStreamType.Nds:
					AddSpecLicToMapPeriod_Nds(xRequest, ref xSpecs);
					AddSpecLicToMapPeriod_Profit(xRequest, ref xSpecs);
					break;
				case ReportStreamType.FatcaClient:
					AddSpecLicToMapPeriod_Ofr(xRequest, ref xSpecs);
					break;
				}
				// Specs stays unset unless at least one marker was added.
				if (xSpecs != null && xSpecs.Count > 0) {
					xPeriod.Specs = xSpecs.ToArray();
				}
			}
		}

		/// <summary>
		/// Adds an NDS marker only when GetLic_Nds finds full power for the period, creating the
		/// list on first use.
		/// </summary>
		private void AddSpecLicToMapPeriod_Nds(SolvRequestData aRequest, ref List<LMapSpecial> rSpecs) {
			SolvResponse		xTarif;

			xTarif = GetLic_Nds(FindAccStream(aRequest), aRequest.PeriodTimer());
			if (xTarif.Power == SolvPower.Full) {
				if (rSpecs == null) {
					rSpecs = new List<LMapSpecial>();
				}
				rSpecs.Add(new LMapSpecial { Type = LMapSpecType.Nds, SubType = xTarif.SubType, Users = xTarif.UsersCount });
			}
		}

		/// <summary>
		/// Same as the NDS variant, for Profit licenses.
		/// </summary>
		private void AddSpecLicToMapPeriod_Profit(SolvRequestData aRequest, ref List<LMapSpecial> rSpecs) {
			SolvResponse		xTarif;

			xTarif = GetLic_Profit(FindAccStream(aRequest), aRequest.PeriodTimer());
			if (xTarif.Power == SolvPower.Full) {
				if (rSpecs == null) {
					rSpecs = new List<LMapSpecial>();
				}
				rSpecs.Add(new LMapSpecial { Type = LMapSpecType.Profit, SubType = xTarif.SubType, Users = xTarif.UsersCount });
			}
		}

		/// <summary>
		/// Checks the Fatca group first, then CRS, so a period can carry both markers in that
		/// order.
		/// </summary>
		private void AddSpecLicToMapPeriod_Ofr(SolvRequestData aRequest, ref List<LMapSpecial> rSpecs) {
			SolvResponse		xTarif;

			xTarif = GetLic_Ofr(EnOfrLicsGroup.Fatca, FindAccStream(aRequest), aRequest.PeriodTimer());
			if (xTarif.Power == SolvPower.Full) {
				if (rSpecs == null) {
					rSpecs = new List<LMapSpecial>();
				}
				rSpecs.Add(new LMapSpecial { Type = LMapSpecType.Fatca, SubType = xTarif.SubType, Users = xTarif.UsersCount });
			}

			// The CRS check runs even when the Fatca check already added a marker.
			xTarif = GetLic_Ofr(EnOfrLicsGroup.Crs, FindAccStream(aRequest), aRequest.PeriodTimer());
			if (xTarif.Power == SolvPower.Full) {
				if (rSpecs == null) {
					rSpecs = new List<LMapSpecial>();
				}
				rSpecs.Add(new LMapSpecial { Type = LMapSpecType.Crs, SubType = xTarif.SubType, Users = xTarif.UsersCount });
			}
		}

		#endregion
		#region РПС Отчетности о финансовых организациях

		/// <summary>
		/// An unknown stream gives Gray here rather than the empty None response used elsewhere.
		/// </summary>
		private SolvResponse SolveRegularPeriod_Ofr(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xReqTimer;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return new SolvResponse { Power = SolvPower.Gray, SubType = SolvSubType.None };
			}

			// The timer of the requested period itself, with no quarter shift.
			xReqTimer = aRequest.PeriodTimer();
			return GetLic_Ofr_ForPeriod(xAccStream, xReqTimer);
		}

		/// <summary>
		/// Picks the OFR license for a period across two families. A license counts while its timer
		/// + 2 is not below the request timer: with request timer T, a license at T-2 counts and
		/// one at T-3 does not. Within each family the latest timer wins. On equal timers a better
		/// subtype replaces the holder, and the same subtype keeps the larger user count. The club
		/// family wins whenever it has any match; with no match the answer is Gray for current and
		/// future periods and None for past ones.
		/// </summary>
		private SolvResponse GetLic_Ofr_ForPeriod(SolvAccStream aAccStream, int aRequestTimer) {
			var				xResult = new SolvResponse { Power = SolvPower.Gray, SubType = SolvSubType.None };

			int				xBestClubTimer = 0;
			SolvPower		xBestClubPower = SolvPower.Gray;
			SolvSubType		xBestClubSubType = SolvSubType.None;
			int				xBestClubUsers = 0;

			int				xBestMyTimer = 0;
			SolvPower		xBestMyPower = SolvPower.Gray;
			SolvSubType		xBestMySubType = SolvSubType.None;
			int				xBestMyUsers = 0;

			// A stream without an INN skips the search entirely, so a GIIN-only stream always ends
			// here without a license.
			if (aAccStream.Inn.NotNullOrEmpty()) {
				foreach (var xCandidateLic in FindLicenses_Ofr_ByAccStream(aAccStream)) {
					if (IsOfrLicenseMatchesAccStream(aAccStream, xCandidateLic) == false) { continue; }

					int		xCandidateTimer = xCandidateLic.GetTimer();

					// Licenses ending more than two timers before the requested period are
					// ignored.
					if (xCandidateTimer + 2 < aRequestTimer) { continue; }

					switch (xCandidateLic.SubType) {
					case SolvSubType.ClubFatcaByEdit:
					case SolvSubType.ClubFatcaByTurn:
					case SolvSubType.ClubFatcaCorrByTurn:
					case SolvSubType.ClubFatcaCorrByTurntype:
					case SolvSubType.ClubOfrFull:
						xBestClubPower = SolvPower.Full;
						// Power becomes Full on any matching club license, even one not chosen as
						// best.
						if (xCandidateTimer > xBestClubTimer) {
							xBestClubTimer = xCandidateTimer;
							xBestClubSubType = xCandidateLic.SubType;
							xBestClubUsers = xCandidateLic.UsersCount.Deinfinite();
						} else if (xCandidateTimer == xBestClubTimer) {
							if (IsBetterSubtype(EnBetterSubtypeClass.Fatca, xBestClubSubType, xCandidateLic.SubType)) {
								xBestClubSubType = xCandidateLic.SubType;
								xBestClubUsers = xCandidateLic.UsersCount.Deinfinite();
							} else if (xBestClubSubType == xCandidateLic.SubType) {
								xBestClubUsers = Math.Max(xBestClubUsers, xCandidateLic.UsersCount.Deinfinite());
							}
						}
						break;
					case SolvSubType.MyOfrEdustrtype:
					case SolvSubType.MyOfrEdustrson:
					case SolvSubType.MyOfrEdusreal1:
					case SolvSubType.MyOfrEdusreal5:
						xBestMyPower = SolvPower.Full;
						if (xCandidateTimer > xBestMyTimer) {
							xBestMyTimer = xCandidateTimer;
							xBestMySubType = xCandidateLic.SubType;
							xBestMyUsers = xCandidateLic.UsersCount.Deinfinite();
						} else if (xCandidateTimer == xBestMyTimer) {
							if (IsBetterSubtype(EnBetterSubtypeClass.Crs, xBestMySubType, xCandidateLic.SubType)) {
								xBestMySubType = xCandidateLic.SubType;
								xBestMyUsers = xCandidateLic.UsersCount.Deinfinite();
							} else if (xBestMySubType == xCandidateLic.SubType) {
								xBestMyUsers = Math.Max(xBestMyUsers, xCandidateLic.UsersCount.Deinfinite());
							}
						}
						break;
					}
				}
			}

			if (xBestClubPower == SolvPower.Full) {
				xResult.Power = xBestClubPower;
				xResult.SubType = xBestClubSubType;
				xResult.UsersCount = xBestClubUsers;
			} else if (xBestMyPower == SolvPower.Full) {
				xResult.Power = xBestMyPower;
				xResult.SubType = xBestMySubType;
				xResult.UsersCount = xBestMyUsers;
			}

			// Базовый режим не действует в прошедших периодах
			if (xResult.Power == SolvPower.Gray && aRequestTimer < GetVersionTimer()) {
				xResult.Power = SolvPower.None;
			}

			xResult.NormalizeCounts();
			return xResult;
		}

		/// <summary>
		/// The ref parameter is only read.
		/// </summary>
		private static bool IsTemplateType_Crs(ref Guid aTemplTypeID) {
			return aTemplTypeID == B2DocForms.CRS.Type_Guid || aTemplTypeID == B2DocForms.CrsBig.Type_Guid || aTemplTypeID == B2DocForms.CRS_NoInfoNotif.Type_Guid;
		}

		private static bool IsTemplateType_Fatca(ref Guid aTemplTypeID) {
			return aTemplTypeID == B2DocForms.Fatca.Type_Guid;
		}

		/// <summary>
		/// Routes OFR templates to a license group: CRS templates and TinCheck to CRS, Fatca to
		/// Fatca. Other templates get the empty response.
		/// </summary>
		private SolvResponse SolveForPeriodAndDoc_Ofr(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xPeriodTimer;
			Guid				xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptyResponse();
			}

			xPeriodTimer = aRequest.PeriodTimer();
			xTemplTypeID = aRequest.TemplTypeID;

			if (IsTemplateType_Crs(ref xTemplTypeID) == true) {
				return GetLic_Ofr(EnOfrLicsGroup.Crs, xAccStream, xPeriodTimer);
			} else if (IsTemplateType_Fatca(ref xTemplTypeID) == true) {
				return GetLic_Ofr(EnOfrLicsGroup.Fatca, xAccStream, xPeriodTimer);
			} else if (xTemplTypeID == B2DocForms.TinCheck.Type_Guid) {
				return GetLic_Ofr(EnOfrLicsGroup.Crs, xAccStream, xPeriodTimer);
			}

			return EmptyResponse();
		}

		/// <summary>
		/// Finds the best OFR license of one group for a timer, skipping licenses outside the
		/// group, not matching the stream, or ending more than two timers before aTimer. The result
		/// starts at subtype None, so the first eligible license counts as better. Later ones
		/// replace it only if higher on the ladder, and one of the same subtype adds its users via
		/// EnrichAndDeinfinite.
		/// </summary>
		private SolvResponse GetLic_Ofr(EnOfrLicsGroup aGroup, SolvAccStream aAccStream, int aTimer) {
			SolvResponse	xResult;

			if (aAccStream == null) {
				return EmptyResponse();
			}

			xResult = new SolvResponse { Power = SolvPower.None, SubType = SolvSubType.None, UsersCount = 0 };
			foreach (License xLic in FindLicenses_Ofr_ByAccStream(aAccStream)) {
				bool		xSubTypeIsOk;
				bool		xIsBetterSubtype;

				xSubTypeIsOk = false;
				switch (xLic.SubType) {
				case SolvSubType.ClubFatcaByEdit:
				case SolvSubType.ClubFatcaByTurn:
				case SolvSubType.ClubFatcaCorrByTurn:
				case SolvSubType.ClubFatcaCorrByTurntype:
				case SolvSubType.ClubOfrFull:
					xSubTypeIsOk = (aGroup == EnOfrLicsGroup.Fatca);
					break;
				case SolvSubType.MyOfrEdustrtype:
				case SolvSubType.MyOfrEdustrson:
				case SolvSubType.MyOfrEdusreal1:
				case SolvSubType.MyOfrEdusreal5:
					xSubTypeIsOk = (aGroup == EnOfrLicsGroup.Crs);
					break;
				}

				// All three filters must pass before the license is ranked.
				if (xSubTypeIsOk == false || IsOfrLicenseMatchesAccStream(aAccStream, xLic) == false || xLic.GetTimer() + 2 < aTimer) {
					continue;
				}

				xIsBetterSubtype = false;
				if (aGroup == EnOfrLicsGroup.Crs) {
					xIsBetterSubtype = IsBetterSubtype(EnBetterSubtypeClass.Crs, xResult.SubType, xLic.SubType);
				} else if (aGroup == EnOfrLicsGroup.Fatca) {
					xIsBetterSubtype = IsBetterSubtype(EnBetterSubtypeClass.Fatca, xResult.SubType, xLic.SubType);
				}

				if (xIsBetterSubtype) {
					xResult.Power = SolvPower.Full;
					xResult.SubType = xLic.SubType;
					xResult.UsersCount = xLic.UsersCount.Deinfinite();
					continue;
				} else if (xResult.SubType != SolvSubType.None && xResult.SubType == xLic.SubType) {
					xResult.Power = SolvPower.Full;
					SolvUtils.EnrichAndDeinfinite(ref xResult.UsersCount, xLic.UsersCount);
				}
			}

			// A Fatca search with no license falls back to GetLic_Ofr_ForPeriod for power and
			// subtype, leaving the user count at zero.
			if (xResult.Power != SolvPower.Full && aGroup == EnOfrLicsGroup.Fatca) {
				SolvResponse		xResErdDefaultPeriod;
				xResErdDefaultPeriod = GetLic_Ofr_ForPeriod(aAccStream, aTimer);
				xResult.Power = xResErdDefaultPeriod.Power;
				xResult.SubType = xResErdDefaultPeriod.SubType;
			}

			xResult.NormalizeCounts();

			return xResult;
		}

		/// <summary>
		/// Resolves stream and period timer from the request; an unknown stream gives the empty
		/// response.
		/// </summary>
		private SolvResponse GetLic_Ofr(EnOfrLicsGroup aGroup, SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xTimer;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptyResponse();
			}

			xTimer = aRequest.PeriodTimer();

			return GetLic_Ofr(aGroup, xAccStream, xTimer);
		}

		/// <summary>
		/// Matches an OFR license to a FatcaClient stream. Club subtypes need a non-zero GIIN on
		/// both sides, equal ignoring case, and a license INN, when present, must equal the
		/// stream's. The "My" subtypes need a license INN equal to the stream's. Any other main
		/// type, stream type or subtype fails.
		/// </summary>
		private static bool IsOfrLicenseMatchesAccStream(SolvAccStream aAccStream, License aLicense) {
			if (aLicense.MainType != SolvMainType.Ofr) {
				return false;
			}

			if (aAccStream.AccStreamType != ReportStreamType.FatcaClient) {
				return false;
			}

			// A GIIN is real when present and not reported as zero by
			// B2Validators.IsZeroFatcaGiin.
			bool licIsReal = aLicense.SID.NotNullOrEmpty() && !B2Validators.IsZeroFatcaGiin(aLicense.SID);
			bool licIsVirtual = aLicense.Inn.NotNullOrEmpty();

			bool streamIsReal = aAccStream.Giin.NotNullOrEmpty() && !B2Validators.IsZeroFatcaGiin(aAccStream.Giin);

			switch (aLicense.SubType) {
			case SolvSubType.ClubFatcaByEdit:
			case SolvSubType.ClubFatcaByTurn:
			case SolvSubType.ClubFatcaCorrByTurn:
			case SolvSubType.ClubFatcaCorrByTurntype:
			case SolvSubType.ClubOfrFull:
				if (licIsReal == false) {
					return false;
				}
				if (streamIsReal == false) {
					return false;
				}
				// Invariant, case-insensitive comparison, matching the upper-cased GIIN index
				// keys.
				if (aLicense.SID.AreNotEqual(aAccStream.Giin, StringComparison.InvariantCultureIgnoreCase)) {
					return false;
				}
				if (licIsVirtual && aLicense.Inn.AreNotEqual(aAccStream.Inn)) {
					return false;
				}
				return true;
			case SolvSubType.MyOfrEdustrtype:
			case SolvSubType.MyOfrEdustrson:
			case SolvSubType.MyOfrEdusreal1:
			case SolvSubType.MyOfrEdusreal5:
				if (licIsVirtual == false) {
					return false;
				}
				if (aLicense.Inn.AreNotEqual(aAccStream.Inn)) {
					return false;
				}
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Row and sheet limits for OFR documents by subtype. CRS gets 100, 500, or -1 (no limit)
		/// for the top two subtypes, and 4 otherwise. Fatca gets 1 for ByEdit and OfrFull, 20 for
		/// ByTurn, and -1 for the correction subtypes. TinCheck gets -1 with a license. Without
		/// full power CRS gets 4, Fatca 0 and TinCheck 1.
		/// </summary>
		private SolvDynResponse SolveDynamicsForDoc_Ofr(SolvRequestData aRequest) {
			SolvDynResponse		xResponse = null;
			SolvAccStream		xAccStream;
			int					xPeriodTimer;
			Guid				xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				xResponse = EmptyDynResponse();
			} else {
				xPeriodTimer = aRequest.PeriodTimer();
				xTemplTypeID = aRequest.TemplTypeID;
				SolvResponse xTarif = null;
				xResponse = new SolvDynResponse { Power = SolvPower.None, RowsLimit = 1, SheetsLimit = 1 };

				if (IsTemplateType_Crs(ref xTemplTypeID) == true) {
					xTarif = GetLic_Ofr(EnOfrLicsGroup.Crs, xAccStream, xPeriodTimer);
					if (xTarif != null) {
						switch (xTarif.Power) {
						case SolvPower.Full:
							xResponse.Power = SolvPower.Full;
							switch (xTarif.SubType) {
							case SolvSubType.MyOfrEdustrtype:
								xResponse.RowsLimit = 100;
								xResponse.SheetsLimit = 100;
								break;
							case SolvSubType.MyOfrEdustrson:
								xResponse.RowsLimit = 500;
								xResponse.SheetsLimit = 500;
								break;
							case SolvSubType.MyOfrEdusreal1:
							case SolvSubType.MyOfrEdusreal5:
								xResponse.RowsLimit = -1;
								xResponse.SheetsLimit = -1;
								break;
							default:
								xResponse.RowsLimit = 4;
								xResponse.SheetsLimit = 4;
								break;
							}
							break;
						default:
							xResponse.Power = SolvPower.Gray;
							xResponse.RowsLimit = 4;
							xResponse.SheetsLimit = 4;
							break;
						}
					}
				} else if (IsTemplateType_Fatca(ref xTemplTypeID) == true) {
					xTarif = GetLic_Ofr(EnOfrLicsGroup.Fatca, xAccStream, xPeriodTimer);
					if (xTarif != null) {
						switch (xTarif.Power) {
						case SolvPower.Full:
							xResponse.Power = SolvPower.Full;
							switch (xTarif.SubType) {
							case SolvSubType.ClubFatcaByEdit:
								xResponse.RowsLimit = 1;
								xResponse.SheetsLimit = 1;
								break;
							case SolvSubType.ClubFatcaByTurn:
								xResponse.RowsLimit = 20;
								xResponse.SheetsLimit = 20;
								break;
							case SolvSubType.ClubFatcaCorrByTurn:
							case SolvSubType.ClubFatcaCorrByTurntype:
								xResponse.RowsLimit = -1;
								xResponse.SheetsLimit = -1;
								break;
							case SolvSubType.ClubOfrFull:
								xResponse.RowsLimit = 1;
								xResponse.SheetsLimit = 1;
								break;
							default:
								xResponse.RowsLimit = 0;
								xResponse.SheetsLimit = 0;
								break;
							}
							break;
						default:
							xResponse.Power = SolvPower.Gray;
							xResponse.RowsLimit = 0;
							xResponse.SheetsLimit = 0;
							break;
						}
					}
				} else if (xTemplTypeID == B2DocForms.TinCheck.Type_Guid) {
					xTarif = GetLic_Ofr(EnOfrLicsGroup.Crs, xAccStream, xPeriodTimer);
					if (xTarif != null) {
						switch (xTarif.Power) {
						case SolvPower.Full:
							xResponse.Power = SolvPower.Full;
							xResponse.RowsLimit = -1;
							xResponse.SheetsLimit = -1;
							break;
						default:
							xResponse.Power = SolvPower.Gray;
							xResponse.RowsLimit = 1;
							xResponse.SheetsLimit = 1;
							break;
						}
					}
				}

				// Templates outside the three families leave xTarif null and get the empty dynamic
				// response.
				if (xTarif == null) {
					xResponse = EmptyDynResponse();
				}
			}

			xResponse.Normalize();
			return xResponse;
		}

		/// <summary>
		/// Creation rules. CrsBig requires a full MyOfrEdusreal5 license. Other CRS templates are
		/// granted at whatever power the license gives, even None. Fatca is granted at Full or
		/// Gray, TinCheck requires Full, and any other template is granted Full. A null stream
		/// needs no check here, because GetLic_Ofr returns the empty None response for it.
		/// </summary>
		private SolvOperResponse SolveCanCreateDoc_Ofr(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xPeriodTimer;
			Guid				xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			xPeriodTimer = aRequest.PeriodTimer();
			xTemplTypeID = aRequest.TemplTypeID;

			if (IsTemplateType_Crs(ref xTemplTypeID) == true) {
				SolvResponse xTarif = GetLic_Ofr(EnOfrLicsGroup.Crs, xAccStream, xPeriodTimer);

				if (xTarif.Power == SolvPower.Full) {
					// A full license of a lower CRS subtype is refused with the license-limit
					// caption; no license at all gets the basic-mode caption.
					if (xTemplTypeID == B2DocForms.CrsBig.Type_Guid) {
						if (xTarif.SubType == SolvSubType.MyOfrEdusreal5) {
							return SolvOperResponse.Granted(SolvPower.Full);
						} else {
							const string		cMsgFormat = "Для работы с указанным документом требуется лицензия \"{0}\" вида {1}.";
							string				xErrorMsg;
							xErrorMsg = String.Format(cMsgFormat, SolvDicts.GetMainTypeName(SolvMainType.Ofr), SolvDicts.GetSubTypeNamesSentence(SolvSubType.MyOfrEdusreal5));
							return new SolvOperResponse {
								Power = xTarif.Power,
								IsGranted = false,
								ErrorCaption = cLicenseLimitCaption,
								ErrorMessage = xErrorMsg,
							};
						}
					} else {
						return SolvOperResponse.Granted(SolvPower.Full);
					}
				} else {
					if (xTemplTypeID == B2DocForms.CrsBig.Type_Guid) {
						const string		cMsgFormat = "Для работы с указанным документом требуется лицензия \"{0}\" вида {1}.";
						string				xErrorMsg;
						xErrorMsg = String.Format(cMsgFormat, SolvDicts.GetMainTypeName(SolvMainType.Ofr), SolvDicts.GetSubTypeNamesSentence(SolvSubType.MyOfrEdusreal5));
						return new SolvOperResponse {
							Power = xTarif.Power,
							IsGranted = false,
							ErrorCaption = cGrayLimitCaption,
							ErrorMessage = xErrorMsg,
						};
					} else {
						return SolvOperResponse.Granted(xTarif.Power);
					}
				}
			} else if (IsTemplateType_Fatca(ref xTemplTypeID) == true) {
				SolvResponse xTarif = GetLic_Ofr(EnOfrLicsGroup.Fatca, xAccStream, xPeriodTimer);

				// Gray passes for Fatca, so only power None is refused.
				if (xTarif.Power == SolvPower.Full || xTarif.Power == SolvPower.Gray) {
					return SolvOperResponse.Granted(xTarif.Power);
				} else {
					const string		cMsgFormat = "Для работы с указанным документом требуется лицензия \"{0}\" вида {1}.";
					string				xErrorMsg;
					xErrorMsg = String.Format(cMsgFormat, SolvDicts.GetMainTypeName(SolvMainType.Ofr), SolvDicts.GetSubTypeNamesSentence(SolvSubType.ClubFatcaByEdit, SolvSubType.ClubFatcaByTurn, SolvSubType.ClubFatcaCorrByTurn, SolvSubType.ClubFatcaCorrByTurntype,
						SolvSubType.ClubOfrFull));
					return new SolvOperResponse {
						Power = xTarif.Power,
						IsGranted = false,
						ErrorCaption = cGrayLimitCaption,
						ErrorMessage = xErrorMsg,
					};
				}
			} else if (xTemplTypeID == B2DocForms.TinCheck.Type_Guid) {
				SolvResponse xTarif = GetLic_Ofr(EnOfrLicsGroup.Crs, xAccStream, xPeriodTimer);

				if (xTarif.Power == SolvPower.Full) {
					return SolvOperResponse.Granted(SolvPower.Full);
				} else {
					const string		cMsgFormat = "Для работы с указанным документом требуется лицензия \"{0}\" вида {1}.";
					string				xErrorMsg;
					xErrorMsg = String.Format(cMsgFormat, SolvDicts.GetMainTypeName(SolvMainType.Ofr), SolvDicts.GetSubTypeNamesSentence(SolvSubType.MyOfrEdustrtype, SolvSubType.MyOfrEdustrson, SolvSubType.MyOfrEdusreal1, SolvSubType.MyOfrEdusreal5, SolvSubType.None));
					return new SolvOperResponse {
						Power = xTarif.Power,
						IsGranted = false,
						ErrorCaption = cLicenseLimitCaption,
						ErrorMessage = xErrorMsg,
					};
				}
			} else {
				return SolvOperResponse.Granted(SolvPower.Full);
			}
		}

		/// <summary>
		/// Operations on OFR documents. On CRS, messages, validation and format-logic checks are
		/// always granted, and other operations go to the default rules with the CRS license. On
		/// Fatca, line rotation and XML export have their own rules, and other operations use the
		/// default rules with the Fatca license. For other templates the tariff stays null and the
		/// default rules query SolvePeriod.
		/// </summary>
		private SolvOperResponse SolveOperation_Ofr(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xPeriodTimer;
			Guid				xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			xPeriodTimer = aRequest.PeriodTimer();
			xTemplTypeID = aRequest.TemplTypeID;

			SolvResponse xTarif = null;
			SolvOperResponse xOperResponse;
			string xErrorMsg = null;

			if (IsTemplateType_Crs(ref xTemplTypeID) == true) {
				switch (aRequest.Operation) {
				case SolvOperation.ShowMessages:
				case SolvOperation.ValidateDoc:
				case SolvOperation.FLcheckDoc:
					return SolvOperResponse.Granted(SolvPower.Full);
				default:
					xTarif = GetLic_Ofr(EnOfrLicsGroup.Crs, xAccStream, xPeriodTimer);
					break;
				}
			} else if (IsTemplateType_Fatca(ref xTemplTypeID) == true) {
				xTarif = GetLic_Ofr(EnOfrLicsGroup.Fatca, xAccStream, xPeriodTimer);
				switch (aRequest.Operation) {

				// Line rotation needs a CorrByTurn or CorrByTurntype license; every branch of this
				// case returns.
				case SolvOperation.LineRotation:
					switch (xTarif.SubType) {
					case SolvSubType.ClubFatcaCorrByTurn:
					case SolvSubType.ClubFatcaCorrByTurntype:
						return SolvOperResponse.Granted(SolvPower.Full);
					default:
						xErrorMsg = "Возможность поворота таблиц доступна при наличии лицензии " + SolvDicts.GetSubTypeNamesSentence(SolvSubType.ClubFatcaCorrByTurn, SolvSubType.ClubFatcaCorrByTurntype) + ".";
						xOperResponse = new SolvOperResponse {
							Power = SolvPower.Gray,
							IsGranted = false,
							ErrorCaption = cLicenseLimitCaption,
							ErrorMessage = xErrorMsg,
						};
						return xOperResponse;
					}

				// XML export needs full Fatca power; other Fatca operations leave the switch and
				// reach the default rules.
				case SolvOperation.ExportDocXML:
					if (xTarif.Power == SolvPower.Full) {
						return SolvOperResponse.Granted(SolvPower.Full);
					} else {
						xErrorMsg = "Для выгрузки этого документа требуется лицензия \"Отчетность организаций финансового рынка\" вида " + SolvDicts.GetSubTypeNamesSentence(SolvSubType.ClubFatcaByEdit, SolvSubType.ClubFatcaByTurn, SolvSubType.ClubFatcaCorrByTurn, SolvSubType.ClubFatcaCorrByTurntype, SolvSubType.ClubOfrFull) + ".";
						xOperResponse = new SolvOperResponse {
							Power = SolvPower.Gray,
							IsGranted = false,
							ErrorCaption = cLicenseLimitCaption,
							ErrorMessage = xErrorMsg,
						};
						return xOperResponse;
					}
				}
			}

			// A null tariff here makes IntSolveOperation_Default fall back to SolvePeriod.
			return IntSolveOperation_Default(aRequest, xTarif);
		}
		#endregion
		#region РПС Профит/БК

		private SolvResponse SolveForPeriodAndDoc_Profit(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xRequestTimer;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptyResponse();
			}
			xRequestTimer = aRequest.PeriodTimer();
			return GetLic_Profit(xAccStream, xRequestTimer);
		}

		private SolvResponse GetLic_Profit(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xTimer;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptyResponse();
			}
			xTimer = aRequest.PeriodTimer();
			return GetLic_Profit(xAccStream, xTimer);
		}

		/// <summary>
		/// Best Profit license for a timer, searched in the Profit INN/KPP index. A license counts
		/// while its timer + 2 is not below aTimer, and a higher subtype on the Profit ladder
		/// replaces the current result. A license with the current result's subtype, including None
		/// while nothing better was found, sets full power and merges users.
		/// </summary>
		private SolvResponse GetLic_Profit(SolvAccStream aAccStream, int aTimer) {
			SolvResponse			xResult;

			if (aAccStream == null) {
				return EmptyResponse();
			}

			xResult = new SolvResponse { Power = SolvPower.None, SubType = SolvSubType.None, UsersCount = 0 };
			foreach (License xLic in FindLicenses_Profit_InnKpp(aAccStream.Inn, aAccStream.Kpp)) {
				// Licenses ending more than two timers before aTimer are ignored.
				if (xLic.GetTimer() + 2 < aTimer) {
					continue;
				}

				if (IsBetterSubtype(EnBetterSubtypeClass.Profit, xResult.SubType, xLic.SubType)) {
					xResult.Power = SolvPower.Full;
					xResult.SubType = xLic.SubType;
					xResult.UsersCount = xLic.UsersCount.Deinfinite();
				} else if (xResult.SubType == xLic.SubType) {
					xResult.Power = SolvPower.Full;
					SolvUtils.EnrichAndDeinfinite(ref xResult.UsersCount, xLic.UsersCount);
				}
			}

			xResult.NormalizeCounts();

			return xResult;
		}

		private static bool IsTemplateType_BigIno(ref Guid aTemplTypeID) { return aTemplTypeID == B2DocForms.InoBig.Type_Guid; }

		/// <summary>
		/// Only InoBig has Profit-based limits: 1000, 50000 or no limit (-1) by subtype, and one
		/// row and sheet without full power. Any other template gets the empty dynamic response.
		/// </summary>
		private SolvDynResponse SolveDynamicsForDoc_Profit(SolvRequestData aRequest) {
			SolvDynResponse			xResponse = null;
			SolvAccStream			xAccStream;
			int						xPeriodTimer;
			Guid					xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				xResponse = EmptyDynResponse();
			} else {
				xPeriodTimer = aRequest.PeriodTimer();
				xTemplTypeID = aRequest.TemplTypeID;
				SolvResponse xTarif = null;
				xResponse = new SolvDynResponse { Power = SolvPower.None, RowsLimit = 1, SheetsLimit = 1 };

				if (IsTemplateType_BigIno(ref xTemplTypeID)) {
					xTarif = GetLic_Profit(xAccStream, xPeriodTimer);
					if (xTarif != null) {
						switch (xTarif.Power) {
						case SolvPower.Full:
							xResponse.Power = SolvPower.Full;
							switch (xTarif.SubType) {
							case SolvSubType.ProfitCorrectOrg:
								xResponse.RowsLimit = 1000;
								xResponse.SheetsLimit = 1000;
								break;
							case SolvSubType.ProfitCorrectStd:
								xResponse.RowsLimit = 50000;
								xResponse.SheetsLimit = 50000;
								break;
							case SolvSubType.ProfitFull:
								xResponse.RowsLimit = -1;
								xResponse.SheetsLimit = -1;
								break;
							default:
								xResponse.RowsLimit = 1;
								xResponse.SheetsLimit = 1;
								break;
							}
							break;
						default:
							xResponse.Power = SolvPower.Gray;
							xResponse.RowsLimit = 1;
							xResponse.SheetsLimit = 1;
							break;
						}
					}
				}
				if (xTarif == null) {
					xResponse = EmptyDynResponse();
				}
			}
			xResponse.Normalize();
			return xResponse;
		}

		/// <summary>
		/// Only InoBig needs a full Profit license to be created; every other template is granted,
		/// and an unknown stream is an error.
		/// </summary>
		private SolvOperResponse SolveCanCreateDoc_Profit(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xPeriodTimer;
			Guid				xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			xPeriodTimer = aRequest.PeriodTimer();
			xTemplTypeID = aRequest.TemplTypeID;

			if (xAccStream == null) {
				return new SolvOperResponse {
					Power = SolvPower.None,
					IsGranted = false,
					ErrorCaption = cErrorCaption,
					ErrorMessage = $"Не найден комплект отчетности {aRequest.AccStreamID}."
				};
			}

			if (IsTemplateType_BigIno(ref xTemplTypeID)) {
				SolvResponse xTarif = GetLic_Profit(xAccStream, xPeriodTimer);
				if (xTarif.Power == SolvPower.Full) {
					return new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
				} else {
					return new SolvOperResponse {
						Power = xTarif.Power,
						IsGranted = false,
						ErrorCaption = cGrayLimitCaption,
						ErrorMessage = "Для работы с указанным документом требуется дополнительная лицензия \"" + SolvDicts.GetMainTypeName(SolvMainType.Profit) + "\"."
					};
				}
			} else {
				return new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
			}
		}

		/// <summary>
		/// For InoBig the default rules use the Profit license; otherwise the tariff stays null and
		/// SolvePeriod decides.
		/// </summary>
		private SolvOperResponse SolveOperation_Profit(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xPeriodTimer;
			Guid				xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			xPeriodTimer = aRequest.PeriodTimer();
			xTemplTypeID = aRequest.TemplTypeID;

			SolvResponse xTarif = null;
			if (xAccStream == null) {
				return new SolvOperResponse {
					Power = SolvPower.None,
					IsGranted = false,
					ErrorCaption = cErrorCaption,
					ErrorMessage = $"Не найден комплект отчетности {aRequest.AccStreamID}."
				};
			}

			if (IsTemplateType_BigIno(ref xTemplTypeID)) {
				xTarif = GetLic_Profit(xAccStream, xPeriodTimer);
			}

			SolvOperResponse xOperResponse = IntSolveOperation_Default(aRequest, xTarif);
			return xOperResponse;
		}
		#endregion
		#region Ограничения совместной работы

		/// <summary>Проверяет ограничение количества одновременно работающих с комплектом отчетности пользователей и регистрирует обращение.</summary>
		internal SolvSharingResponse CheckAndRegisterSharing(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			SharingGroup		xGroup;
			SolvSharingResponse	xResponse;
			int					xStatisticsMonthID;
			int					xCurrUsersCount;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptySharingResponse();
			}

			xGroup = fSharingGroup_ByTemplTypeID.GetValueDef(aRequest.TemplTypeID, SharingGroup.General);
			// Taxmon templates on a Taxmon stream are counted in the General group.
			if (xAccStream.AccStreamType == ReportStreamType.Taxmon && xGroup == SharingGroup.Taxmon) {
				xGroup = SharingGroup.General;
			}
			xResponse = GetSharingRestrictions(aRequest, xGroup);

			// Months collapse to quarter ids, so all months of a quarter share one counter.
			xStatisticsMonthID = ConvertToSharingStatMonthID(aRequest.PeriodMonthID);

			xCurrUsersCount = SolverToServerPortal.Server.GetSharingCount(aRequest.AccStreamID, aRequest.PeriodYear, xStatisticsMonthID, (int)xGroup, aRequest.UToken, 90d);
			xResponse.CurrUsersCount = xCurrUsersCount;
			// Access is granted while the count does not exceed the maximum. With MaxUsersCount 1,
			// a count of 1 passes (2 ≤ 1 is false) and the event is registered; a count of 2 is
			// refused.
			if (xResponse.MaxUsersCount + 1 <= xCurrUsersCount) {
				xResponse.IsGranted = false;
				// On refusal the current users and their times are returned, and no event is
				// registered.
				var xUsersList = SolverToServerPortal.Server.GetSharingList(aRequest.AccStreamID, aRequest.PeriodYear, xStatisticsMonthID, (int)xGroup, 90d);
				if (xUsersList != null && xUsersList.Count > 0) {
					xResponse.CurrUsersList = xUsersList.Select(x => new SolvSharingResponse.UserRec { Token = x.Item1, Time = x.Item2 }).ToList();
				}
			} else {
				xResponse.IsGranted = true;
				SolverToServerPortal.Server.RegisterSharingEvent(aRequest.AccStreamID, aRequest.PeriodYear, xStatisticsMonthID, (int)xGroup, aRequest.UToken);
			}

			return xResponse;
		}

		/// <summary>
		/// Chooses the user limit for a group. BigNdsAffected takes the larger limit when both the
		/// general and the NDS checks give full power, otherwise whichever one is full, otherwise
		/// the general result.
		/// </summary>
		private SolvSharingResponse GetSharingRestrictions(SolvRequestData aRequest, SharingGroup aGroup) {
			SolvSharingResponse		xResp = null, xRespBig = null;

			// Only fills the request's stream cache; the result is discarded.
			FindAccStream(aRequest);
			switch (aGroup) {
			case SharingGroup.General:
			case SharingGroup.Taxmon:
				return GetSharingRestrictions_GeneralGroup(aRequest);
			case SharingGroup.BigNds:
				return GetSharingRestrictions_BigNds(aRequest);
			case SharingGroup.BigNdsAffected:
				xResp = GetSharingRestrictions_GeneralGroup(aRequest);
				xRespBig = GetSharingRestrictions_BigNds(aRequest);
				// Deinfinite is applied to both limits before comparing them.
				if (xResp.Power == SolvPower.Full && xRespBig.Power == SolvPower.Full) {
					return new SolvSharingResponse {
						Power = SolvPower.Full,
						MaxUsersCount = Math.Max(xResp.MaxUsersCount.Deinfinite(), xRespBig.MaxUsersCount.Deinfinite()),
					};
				}
				if (xResp.Power == SolvPower.Full) {
					return new SolvSharingResponse {
						Power = SolvPower.Full,
						MaxUsersCount = xResp.MaxUsersCount.Deinfinite(),
					};
				}
				if (xRespBig.Power == SolvPower.Full) {
					return new SolvSharingResponse {
						Power = SolvPower.Full,
						MaxUsersCount = xRespBig.MaxUsersCount.Deinfinite(),
					};
				}
				return xResp;
			case SharingGroup.ProfitAffected: return GetSharingRestrictions_BigProfit(aRequest);
			case SharingGroup.Crs: return GetSharingRestrictions_Ofr(aRequest, EnOfrLicsGroup.Crs);
			case SharingGroup.Fatca: return GetSharingRestrictions_Ofr(aRequest, EnOfrLicsGroup.Fatca);
			case SharingGroup.Fuoks: return GetSharingRestrictions_GeneralGroup(aRequest);
			}
			return GetSharingRestrictions_GeneralGroup(aRequest);
		}

		/// <summary>
		/// Derives the limit from the period power. Full allows 1000000000 users, Gray one and None
		/// none, but FatcaClient streams keep 1000000000 under Gray and None as well. An unknown
		/// stream gives None and zero.
		/// </summary>
		private SolvSharingResponse GetSharingRestrictions_GeneralGroup(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;

			var xCurrentDocAndPeriodResponse = SolvePeriod(aRequest);
			switch (xCurrentDocAndPeriodResponse.Power) {
			case SolvPower.Full:
				return new SolvSharingResponse {
					Power = SolvPower.Full,
					MaxUsersCount = 1000000000,
				};
			case SolvPower.Gray:
				xAccStream = FindAccStream(aRequest);
				if (xAccStream == null) {
					return new SolvSharingResponse {
						Power = SolvPower.None,
						MaxUsersCount = 0,
					};
				}
				switch (xAccStream.AccStreamType) {
				case ReportStreamType.FatcaClient:
					return new SolvSharingResponse {
						Power = SolvPower.Gray,
						MaxUsersCount = 1000000000,
					};
				default:
					return new SolvSharingResponse {
						Power = SolvPower.Gray,
						MaxUsersCount = 1,
					};
				}
			// Any power other than Full and Gray takes the None branch.
			default:
			case SolvPower.None:
				xAccStream = FindAccStream(aRequest);
				if (xAccStream == null) {
					return new SolvSharingResponse {
						Power = SolvPower.None,
						MaxUsersCount = 0,
					};
				}
				switch (xAccStream.AccStreamType) {
				case ReportStreamType.FatcaClient:
					return new SolvSharingResponse {
						Power = SolvPower.None,
						MaxUsersCount = 1000000000,
					};
				default:
					return new SolvSharingResponse {
						Power = SolvPower.None,
						MaxUsersCount = 0,
					};
				}
			}
		}

		/// <summary>
		/// NDS license limit, with Trackware templates checked against the previous quarter's
		/// timer. Power and user count are both taken from the license result.
		/// </summary>
		private SolvSharingResponse GetSharingRestrictions_BigNds(SolvRequestData aRequest) {
			int			xPeriodTimer = aRequest.PeriodTimer();

			var xAccStream = FindAccStream(aRequest);
			SolvResponse xLicNds;
			if (IsTemplateType_Trackware(ref aRequest.TemplTypeID)) {
				xLicNds = GetLic_Nds(xAccStream, SolvUtils.ShiftTimerByQuartal(xPeriodTimer, -1));
			} else {
				xLicNds = GetLic_Nds(xAccStream, xPeriodTimer);
			}

			switch (xLicNds.Power) {
			case SolvPower.Full:
				return new SolvSharingResponse {
					Power = SolvPower.Full,
					MaxUsersCount = xLicNds.UsersCount.Deinfinite(),
				};
			default:
				return new SolvSharingResponse {
					Power = xLicNds.Power,
					MaxUsersCount = xLicNds.UsersCount.Deinfinite(),
				};
			}
		}

		/// <summary>
		/// Same shape as the NDS variant, using the Profit license for the request's own period.
		/// </summary>
		private SolvSharingResponse GetSharingRestrictions_BigProfit(SolvRequestData aRequest) {
			int			xPeriodTimer = aRequest.PeriodTimer();

			var xAccStream = FindAccStream(aRequest);
			SolvResponse xLicProfit = GetLic_Profit(xAccStream, xPeriodTimer);

			switch (xLicProfit.Power) {
			case SolvPower.Full:
				return new SolvSharingResponse {
					Power = SolvPower.Full,
					MaxUsersCount = xLicProfit.UsersCount.Deinfinite(),
				};
			default:
				return new SolvSharingResponse {
					Power = xLicProfit.Power,
					MaxUsersCount = xLicProfit.UsersCount.Deinfinite(),
				};
			}
		}

		/// <summary>
		/// Same shape, using the OFR license of the given group for the request period.
		/// </summary>
		private SolvSharingResponse GetSharingRestrictions_Ofr(SolvRequestData aRequest, EnOfrLicsGroup aOfrGroup) {
			var xResp = GetLic_Ofr(aOfrGroup, aRequest);

			switch (xResp.Power) {
			case SolvPower.Full:
				return new SolvSharingResponse {
					Power = SolvPower.Full,
					MaxUsersCount = xResp.UsersCount.Deinfinite(),
				};
			default:
				return new SolvSharingResponse {
					Power = xResp.Power,
					MaxUsersCount = xResp.UsersCount.Deinfinite(),
				};
			}
		}

		private SolvSharingResponse EmptySharingResponse() {
			return new SolvSharingResponse {
				Power = SolvPower.None,
				IsGranted = false,
				CurrUsersCount = 0,
				MaxUsersCount = 0,
			};
		}

		/// <summary>
		/// Months map to fixed ids 13–16 by quarter; quarters, Year and H1 keep their own enum
		/// values; anything else becomes 0.
		/// </summary>
		private static int ConvertToSharingStatMonthID(B2WMonth aMonthID) {
			// Месяцы сводятся к кварталу, в который они входят
			switch (aMonthID) {
			case B2WMonth.Month1:
			case B2WMonth.Month2:
			case B2WMonth.Month3:
				return 13;
			case B2WMonth.Month4:
			case B2WMonth.Month5:
			case B2WMonth.Month6:
				return 14;
			case B2WMonth.Month7:
			case B2WMonth.Month8:
			case B2WMonth.Month9:
				return 15;
			case B2WMonth.Month10:
			case B2WMonth.Month11:
			case B2WMonth.Month12:
				return 16;
			case B2WMonth.Q1:
			case B2WMonth.Q2:
			case B2WMonth.Q3:
			case B2WMonth.Q4:
				return (int)aMonthID;
			case B2WMonth.Year:
			case B2WMonth.H1:
				return (int)aMonthID;
			default:
				return 0;
			}
		}

		internal List<Tuple<string, DateTime>> GetAllSharingTokensList() {
			return SolverToServerPortal.Server.GetAllSharingTokensList();
		}
		internal void DeleteSharingToken(string aToken) {
			SolverToServerPortal.Server.DeleteSharingToken(aToken);
		}
		#endregion

		#region Загрузка лицензий из БД и их подготовка

		/// <summary>
		/// Timer of the current quarter's last month, from today's date. For a date in May the
		/// quarter is (5 - 1) / 3 + 1 = 2, so month 6 is passed.
		/// </summary>
		public static int GetVersionTimer() {
			// Computed only on the first call; later calls return the cached value.
			if (fVersionTimer == 0) {
				DateTime		xNowDate;
				int				xNowYear, xNowQuartal;

				xNowDate = System.DateTime.Today;
				xNowYear = xNowDate.Year;
				xNowQuartal = (xNowDate.Month - 1) / 3 + 1;

				fVersionTimer = SolvUtils.YearAndMonthToTimer(xNowYear, xNowQuartal * 3);
			}

			return fVersionTimer;
		}

		/// <summary>
		/// Fixed template groups plus every template in the Taxmon folder. Dictionary.Add throws on
		/// a repeated key, so a Taxmon template whose ID equals a fixed entry would make Calculate
		/// fail.
		/// </summary>
		private void Init_SharingGroups() {
			var xGroups = new Dictionary<Guid, SharingGroup>();
			xGroups.Add(B2DocForms.NdsBig.Type_Guid, SharingGroup.BigNds);
			xGroups.Add(B2DocForms.NdsRegistry0_1155110.Type_Guid, SharingGroup.BigNdsAffected);
			xGroups.Add(B2DocForms.NdsRegistry0_1155111.Type_Guid, SharingGroup.BigNdsAffected);
			xGroups.Add(B2DocForms.NdsRegistry0_1155112.Type_Guid, SharingGroup.BigNdsAffected);
			xGroups.Add(B2DocForms.NdsRegistry0_1155113.Type_Guid, SharingGroup.BigNdsAffected);
			xGroups.Add(B2DocForms.InoBig.Type_Guid, SharingGroup.ProfitAffected);

			xGroups.Add(B2DocForms.Trackware_01_865.Type_Guid, SharingGroup.BigNdsAffected);
			xGroups.Add(B2DocForms.Trackware_02_866.Type_Guid, SharingGroup.BigNdsAffected);
			xGroups.Add(B2DocForms.Trackware_03_867.Type_Guid, SharingGroup.BigNdsAffected);
			xGroups.Add(B2DocForms.Trackware_04_868.Type_Guid, SharingGroup.BigNdsAffected);

			xGroups.Add(B2DocForms.CRS.Type_Guid, SharingGroup.Crs);
			xGroups.Add(B2DocForms.CrsBig.Type_Guid, SharingGroup.Crs);
			xGroups.Add(B2DocForms.CRS_NoInfoNotif.Type_Guid, SharingGroup.Crs);
			xGroups.Add(B2DocForms.TinCheck.Type_Guid, SharingGroup.Crs);
			xGroups.Add(B2DocForms.Fatca.Type_Guid, SharingGroup.Fatca);

			xGroups.Add(B2DocForms.Fuoks.Type_Guid, SharingGroup.Fuoks);

			// Taxmon templates come from the cached dictionaries, so the group map follows their
			// contents at calculation time.
			var xTaxmonForms = CachedDbDicts.GetTemplTypesWithFolder(DocFormFolder.Taxmon);
			foreach (var xTemplType in xTaxmonForms) {
				xGroups.Add(xTemplType.ID, SharingGroup.Taxmon);
			}

			fSharingGroup_ByTemplTypeID = xGroups;
		}

		/// <summary>
		/// Reads the solver's stream rows into SolvAccStream objects.
		/// </summary>
		private List<SolvAccStream> ReadAccStreamsFromDB() {

			OiDataTable xTbl = SolverToServerPortal.Server.GetAccStreamsForSolver();
			OiDataColumn xCol_ID = xTbl.FindColumn("AccStreamID");
			OiDataColumn xCol_Nature = xTbl.FindColumn("Nature");
			OiDataColumn xCol_Name = xTbl.FindColumn("AccStreamName");
			OiDataColumn xCol_Inn = xTbl.FindColumn("Inn");
			OiDataColumn xCol_Kpp = xTbl.FindColumn("Kpp");
			OiDataColumn xCol_Category = xTbl.FindColumn("Category");
			OiDataColumn xCol_Giin = xTbl.FindColumn("Giin");
			OiDataColumn xCol_Type = xTbl.FindColumn("AccStreamType");
			OiDataColumn xCol_TaxpayerName = xTbl.FindColumn("TaxpayerName");
			OiDataColumn xCol_ContoraCode1 = xTbl.FindColumn("ContoraCode1");
			OiDataColumn xCol_ContoraCode2 = xTbl.FindColumn("ContoraCode2");
			OiDataColumn xCol_LastYear = xTbl.FindColumn("LastYear");
			OiDataColumn xCol_LastMonth = xTbl.FindColumn("LastMonth");

			var xList = new List<SolvAccStream>();
			foreach (OiDataRow xRow in xTbl.Rows) {
				var				xAccStream = new SolvAccStream();
				xAccStream.AccStreamID = xRow.GetGuid(xCol_ID);
				xAccStream.Nature = xRow.GetEnum32<PersonNature>(xCol_Nature);
				xAccStream.AccStreamName = xRow.GetString(xCol_Name);
				xAccStream.Inn = xRow.GetString(xCol_Inn);
				xAccStream.Kpp = xRow.GetString(xCol_Kpp);
				xAccStream.Category = xRow.GetEnum32<TaxPayerTypeEnum>(xCol_Category);
				xAccStream.Giin = xRow.GetString(xCol_Giin);
				xAccStream.AccStreamType = xRow.GetEnum32<ReportStreamType>(xCol_Type);
				xAccStream.TaxpayerName = xRow.GetString(xCol_TaxpayerName);
				xAccStream.ContoraCode1 = xRow.GetString(xCol_ContoraCode1);
				xAccStream.ContoraCode2 = xRow.GetString(xCol_ContoraCode2);
				xAccStream.LastYear = xRow.GetNuInt32(xCol_LastYear).Denull();
				xAccStream.LastMonth = xRow.GetNuInt32(xCol_LastMonth).Denull();
				// CalcAfterLoad runs once all of the row's fields are set.
				xAccStream.CalcAfterLoad();

				xList.Add(xAccStream);
			}

			return xList;
		}

		private IReadOnlyDictionary<Guid, SolvAccStream> IndexAccStreamsByID(IEnumerable<SolvAccStream> aList) {
			var xResult = new Dictionary<Guid, SolvAccStream>();

			foreach (var xAccStream in aList) {
				// Streams with an empty ID are left out of the map, so FindAccStream cannot find
				// them.
				if (xAccStream.AccStreamID.NotEmpty()) {
					xResult.Enrich(xAccStream.AccStreamID, xAccStream);
				}
			}

			return xResult;
		}

		/// <summary>
		/// Same fixed and Taxmon-folder templates as Init_SharingGroups, but Trackware maps to the
		/// NDS branch and InoBig to Profit. The same duplicate-key rule applies.
		/// </summary>
		private void Init_LicsCalc() {
			var xBranches = new Dictionary<Guid, LicsBranch>();
			xBranches.Add(B2DocForms.NdsBig.Type_Guid, LicsBranch.Nds);
			xBranches.Add(B2DocForms.NdsRegistry0_1155110.Type_Guid, LicsBranch.Nds);
			xBranches.Add(B2DocForms.NdsRegistry0_1155111.Type_Guid, LicsBranch.Nds);
			xBranches.Add(B2DocForms.NdsRegistry0_1155112.Type_Guid, LicsBranch.Nds);
			xBranches.Add(B2DocForms.NdsRegistry0_1155113.Type_Guid, LicsBranch.Nds);

			xBranches.Add(B2DocForms.Trackware_01_865.Type_Guid, LicsBranch.Nds);
			xBranches.Add(B2DocForms.Trackware_02_866.Type_Guid, LicsBranch.Nds);
			xBranches.Add(B2DocForms.Trackware_03_867.Type_Guid, LicsBranch.Nds);
			xBranches.Add(B2DocForms.Trackware_04_868.Type_Guid, LicsBranch.Nds);

			xBranches.Add(B2DocForms.InoBig.Type_Guid, LicsBranch.Profit);

			xBranches.Add(B2DocForms.CRS.Type_Guid, LicsBranch.Ofr);
			xBranches.Add(B2DocForms.CrsBig.Type_Guid, LicsBranch.Ofr);
			xBranches.Add(B2DocForms.CRS_NoInfoNotif.Type_Guid, LicsBranch.Ofr);
			xBranches.Add(B2DocForms.Fatca.Type_Guid, LicsBranch.Ofr);
			xBranches.Add(B2DocForms.TinCheck.Type_Guid, LicsBranch.Ofr);

			var xTaxmonForms = CachedDbDicts.GetTemplTypesWithFolder(DocFormFolder.Taxmon);
			foreach (var xTemplType in xTaxmonForms) {
				xBranches.Add(xTemplType.ID, LicsBranch.Taxmon);
			}

			fLicsBranches_ByTemplTypeID = xBranches;
		}

		#endregion
		#region Внутренние расчеты: работа с лицензиями

		/// <summary>
		/// Rebuilds every license index. Most families index only SByAddress licenses by INN and
		/// KPP, while OFR indexes only ByCorporation licenses by INN, GIIN and both. PermSys
		/// licenses are not indexed; the one with the latest term timer is kept, and on equal
		/// timers the first one found stays.
		/// </summary>
		private void Calculate_IndexLicenses() {
			fIxLics_SImns_CategoryInnKpp = new MultiMap<string, License>();
			fIxLics_SImns_InnKpp = new MultiMap<string, License>();
			fIxLics_SInd_InnKpp = new MultiMap<string, License>();
			fIxLics_Nds_InnKpp = new MultiMap<string, License>();
			fIxLics_Profit_InnKpp = new MultiMap<string, License>();
			fIxLics_Ofr_Inn = new MultiMap<string, License>();
			fIxLics_Ofr_Giin = new MultiMap<string, License>();
			fIxLics_Ofr_InnGiin = new MultiMap<string, License>();
			fIxLics_Fuoks_InnKpp = new MultiMap<string, License>();
			fIxLics_Taxmon_InnKpp = new MultiMap<string, License>();
			fIxLastPermSysLic = null;

			string				xKey;
			foreach (var xLic in fLics.ImnsSLics) {
				if (xLic.BindType != SolvBindType.SByAddress) {
					continue;
				}
				// The key uses the license subtype as its category part; the stream-side overload
				// produces the same prefixes from stream categories.
				xKey = BuildKey_CategoryInnKpp(xLic.SubType, xLic.Inn, xLic.Kpp);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_SImns_CategoryInnKpp.Add(xKey, xLic);
				}
				xKey = BuildKey_InnKpp(xLic.Inn, xLic.Kpp);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_SImns_InnKpp.Add(xKey, xLic);
				}
			}

			foreach (var xLic in fLics.IndSLics) {
				if (xLic.BindType != SolvBindType.SByAddress) {
					continue;
				}
				xKey = BuildKey_InnKpp(xLic.Inn, xLic.Kpp);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_SInd_InnKpp.Add(xKey, xLic);
				}
			}

			// Only NdsJur licenses enter the NDS index.
			foreach (var xLic in fLics.AllLics.Where(x => x.MainType == SolvMainType.NdsJur)) {
				if (xLic.BindType != SolvBindType.SByAddress) {
					continue;
				}
				xKey = BuildKey_InnKpp(xLic.Inn, xLic.Kpp);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_Nds_InnKpp.Add(xKey, xLic);
				}
			}

			foreach (var xLic in fLics.AllLics.Where(x => x.MainType == SolvMainType.Profit)) {
				if (xLic.BindType != SolvBindType.SByAddress) {
					continue;
				}
				xKey = BuildKey_InnKpp(xLic.Inn, xLic.Kpp);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_Profit_InnKpp.Add(xKey, xLic);
				}
			}

			foreach (var xLic in fLics.AllLics.Where(x => x.MainType == SolvMainType.Ofr)) {
				// OFR licenses need corporate binding instead of address binding.
				if (xLic.BindType != SolvBindType.ByCorporation) {
					continue;
				}
				xKey = BuildKey_OfrInnGiin(xLic.Inn, xLic.SID);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_Ofr_InnGiin.Add(xKey, xLic);
				}
				xKey = BuildKey_OfrGiin(xLic.SID);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_Ofr_Giin.Add(xKey, xLic);
				}
				xKey = BuildKey_OfrInn(xLic.Inn);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_Ofr_Inn.Add(xKey, xLic);
				}
			}

			foreach (License xLic in fLics.AllLics.Where(x => x.MainType == SolvMainType.Fuoks)) {
				if (xLic.BindType != SolvBindType.SByAddress) {
					continue;
				}
				xKey = BuildKey_InnKpp(xLic.Inn, xLic.Kpp);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_Fuoks_InnKpp.Add(xKey, xLic);
				}
			}

			foreach (License xLic in fLics.AllLics.Where(x => x.MainType == SolvMainType.Taxmon)) {
				if (xLic.BindType != SolvBindType.SByAddress) {
					continue;
				}
				xKey = BuildKey_InnKpp(xLic.Inn, xLic.Kpp);
				if (xKey.NotNullOrEmpty()) {
					fIxLics_Taxmon_InnKpp.Add(xKey, xLic);
				}
			}

			foreach (License xLic in fLics.AllLics.Where(x => x.MainType == SolvMainType.PermSys)) {
				if (fIxLastPermSysLic == null) {
					fIxLastPermSysLic = xLic;
				} else if (SolvUtils.YearAndMonthToTimer(fIxLastPermSysLic.TermYear, fIxLastPermSysLic.TermMonth) < SolvUtils.YearAndMonthToTimer(xLic.TermYear, xLic.TermMonth)) {
					fIxLastPermSysLic = xLic;
				}
			}

		}

		/// <summary>
		/// Stream-side key. A physical person, a 12-character INN or the physical category gives
		/// "cn|INN|" and ignores KPP. Otherwise a two-letter category prefix joins INN and KPP, so
		/// a Filial with INN i and KPP k gives "cf|i|k". An unknown category or empty INN gives
		/// null, and nothing matches.
		/// </summary>
		private static string BuildKey_CategoryInnKpp(PersonNature aNature, TaxPayerTypeEnum aCategory, string aInn, string aKpp) {
			if (aInn.IsNullOrEmpty()) {
				return null;
			} else if (aNature == PersonNature.Physical || aInn.XLength() == 12 || aCategory == TaxPayerTypeEnum.Physical) {
				return "cn|" + aInn + "|";
			} else {
				string xCatFirstChar = "";
				switch (aCategory) {
				case TaxPayerTypeEnum.Normal: xCatFirstChar = "co"; break;
				case TaxPayerTypeEnum.Consortium: xCatFirstChar = "cc"; break;
				case TaxPayerTypeEnum.PureEntity: xCatFirstChar = "ce"; break;
				case TaxPayerTypeEnum.Budget: xCatFirstChar = "cb"; break;
				case TaxPayerTypeEnum.Filial: xCatFirstChar = "cf"; break;
				case TaxPayerTypeEnum.UNP: xCatFirstChar = "cu"; break;
				case TaxPayerTypeEnum.OrgAndPhysUsn: xCatFirstChar = "cp"; break;
				default: return null;
				}
				return xCatFirstChar + "|" + aInn + "|" + aKpp;
			}
		}

		/// <summary>
		/// License-side key: the Tp* subtypes map to the same prefixes as the stream categories,
		/// and SifSuperIPotganal maps to the "cn" form whatever the INN length.
		/// </summary>
		private static string BuildKey_CategoryInnKpp(SolvSubType aCategory, string aInn, string aKpp) {
			if (aInn.IsNullOrEmpty()) {
				return null;
			} else if (aInn.XLength() == 12) {
				return "cn|" + aInn + "|";
			} else {
				string xCatFirstChar = "";
				switch (aCategory) {
				case SolvSubType.TpBasicCompany: xCatFirstChar = "co"; break;
				case SolvSubType.TpConsortium: xCatFirstChar = "cc"; break;
				case SolvSubType.TpPureEntity: xCatFirstChar = "ce"; break;
				case SolvSubType.TpBudget: xCatFirstChar = "cb"; break;
				case SolvSubType.TpFilial: xCatFirstChar = "cf"; break;
				case SolvSubType.TpUnp: xCatFirstChar = "cu"; break;
				case SolvSubType.TpUsnBlank: xCatFirstChar = "cp"; break;
				case SolvSubType.SifSuperIPotganal: return "cn|" + aInn + "|";
				default: return null;
				}
				return xCatFirstChar + "|" + aInn + "|" + aKpp;
			}
		}

		/// <summary>
		/// A 12-character INN ignores KPP, so all such licenses for that INN share one key.
		/// Otherwise KPP is part of the key, and a null KPP gives "INN|".
		/// </summary>
		private static string BuildKey_InnKpp(string aInn, string aKpp) {
			if (aInn.IsNullOrEmpty()) {
				return null;
			}
			if (aInn.XLength() == 12) {
				return aInn + "|";
			}
			return aInn + "|" + aKpp;
		}

		private static string BuildKey_OfrInn(string aInn) {
			return aInn;
		}

		private static string BuildKey_OfrGiin(string aGiin) {
			if (aGiin.IsNullOrEmpty()) { return null; }
			// GIINs are upper-cased both when indexing and when looking up, so the match ignores
			// case.
			return aGiin.ToUpperInvariant();
		}

		private static string BuildKey_OfrInnGiin(string aInn, string aGiin) {
			if (aGiin.IsNullOrEmpty() && aInn.IsNullOrEmpty()) {
				return null;
			}
			return aInn + "|" + aGiin.ToUpperInvariant();
		}

		/// <summary>
		/// Each finder returns the shared empty array until Calculate_IndexLicenses has built its
		/// index.
		/// </summary>
		private IEnumerable<License> FindLicenses_SImns_CategoryInnKpp(PersonNature aNature, TaxPayerTypeEnum aCategory, string aInn, string aKpp) {
			if (fIxLics_SImns_CategoryInnKpp == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_SImns_CategoryInnKpp.GetValues(BuildKey_CategoryInnKpp(aNature, aCategory, aInn, aKpp));
		}

		private IEnumerable<License> FindLicenses_SImns_InnKpp(string aInn, string aKpp) {
			if (fIxLics_SImns_InnKpp == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_SImns_InnKpp.GetValues(BuildKey_InnKpp(aInn, aKpp));
		}

		private IEnumerable<License> FindLicenses_SInd_InnKpp(string aInn, string aKpp) {
			if (fIxLics_SInd_InnKpp == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_SInd_InnKpp.GetValues(BuildKey_InnKpp(aInn, aKpp));
		}

		private IEnumerable<License> FindLicenses_Nds_InnKpp(string aInn, string aKpp) {
			if (fIxLics_Nds_InnKpp == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_Nds_InnKpp.GetValues(BuildKey_InnKpp(aInn, aKpp));
		}

		private IEnumerable<License> FindLicenses_Profit_InnKpp(string aInn, string aKpp) {
			if (fIxLics_Profit_InnKpp == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_Profit_InnKpp.GetValues(BuildKey_InnKpp(aInn, aKpp));
		}

		private IEnumerable<License> FindLicenses_Ofr_Inn(string aInn) {
			if (fIxLics_Ofr_Inn == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_Ofr_Inn.GetValues(BuildKey_OfrInn(aInn));
		}

		private IEnumerable<License> FindLicenses_Ofr_Giin(string aGiin) {
			if (fIxLics_Ofr_Giin == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_Ofr_Giin.GetValues(BuildKey_OfrGiin(aGiin));
		}

		private IEnumerable<License> FindLicenses_Ofr_InnGiin(string aInn, string aGiin) {
			if (fIxLics_Ofr_InnGiin == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_Ofr_InnGiin.GetValues(BuildKey_OfrInnGiin(aInn, aGiin));
		}

		/// <summary>
		/// With an INN, the INN matches are concatenated with GIIN matches when the GIIN is set and
		/// non-zero; without an INN only GIIN matches are used. A license indexed under both keys
		/// appears twice in the sequence.
		/// </summary>
		private IEnumerable<License> FindLicenses_Ofr_ByAccStream(SolvAccStream aAccStream) {
			var		xResult = fEmptyLicensesList.AsEnumerable();
			if (aAccStream.Inn.NotNullOrEmpty()) {
				xResult = FindLicenses_Ofr_Inn(aAccStream.Inn);
				if (aAccStream.GiinIsEmptyOrZero() == false) {
					xResult = xResult.Concat(FindLicenses_Ofr_Giin(aAccStream.Giin));
				}
			} else if (aAccStream.GiinIsEmptyOrZero() == false) {
				xResult = FindLicenses_Ofr_Giin(aAccStream.Giin);
			}
			return xResult;
		}

		private IEnumerable<License> FindLicenses_Fuoks_InnKpp(string aInn, string aKpp) {
			if (fIxLics_Fuoks_InnKpp == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_Fuoks_InnKpp.GetValues(BuildKey_InnKpp(aInn, aKpp));
		}

		private IEnumerable<License> FindLicenses_Taxmon_InnKpp(string aInn, string aKpp) {
			if (fIxLics_Taxmon_InnKpp == null) {
				return fEmptyLicensesList;
			}
			return fIxLics_Taxmon_InnKpp.GetValues(BuildKey_InnKpp(aInn, aKpp));
		}

		/// <summary>
		/// Applies single licenses to each stream. Every license covers timers 0 through its own
		/// timer + 2, and MaxSingleTimer records the latest license timer. NDS uses category keys,
		/// SzvTd the Ind index with workers, Profit both the Imns and Ind indexes, and all other
		/// types the Imns INN/KPP index.
		/// </summary>
		private void Calculate_WholePeriod_SingleLicenses() {
			int						xLicEndTimer;

			foreach (var xAccStream in fAccStreams) {
				switch (xAccStream.AccStreamType) {
				case ReportStreamType.Nds:			// НДС
					// An NDS stream whose category has no key prefix finds no single licenses.
					foreach (License xLic in FindLicenses_SImns_CategoryInnKpp(xAccStream.Nature, xAccStream.Category, xAccStream.Inn, xAccStream.Kpp)) {
						xLicEndTimer = xLic.GetTimer();
						// A license with timer T marks 0..T+2 as SingleProf.
						xAccStream.EnrichImnsLicTable(0, xLicEndTimer + 2, PeriodItemType.SingleProf, xLic.UsersCount);
						if (xAccStream.MaxSingleTimer < xLicEndTimer) {
							xAccStream.MaxSingleTimer = xLicEndTimer;
						}
					}
					break;
				case ReportStreamType.SzvTd:		// СЗВ-ТД
					foreach (License xLic in FindLicenses_SInd_InnKpp(xAccStream.Inn, xAccStream.Kpp)) {
						xLicEndTimer = xLic.GetTimer();
						xAccStream.EnrichIndLicTable(0, xLicEndTimer + 2, PeriodItemType.SingleProf, xLic.WorkersCount, xLic.UsersCount);
						if (xAccStream.MaxSingleTimer < xLicEndTimer) {
							xAccStream.MaxSingleTimer = xLicEndTimer;
						}
					}
					break;
				case ReportStreamType.Profit:		// Прибыль
					foreach (License xLic in FindLicenses_SImns_InnKpp(xAccStream.Inn, xAccStream.Kpp)) {
						xLicEndTimer = xLic.GetTimer();
						xAccStream.EnrichOtherLicTable(0, xLicEndTimer + 2, PeriodItemType.SingleProf, xLic.UsersCount);
						if (xAccStream.MaxSingleTimer < xLicEndTimer) {
							xAccStream.MaxSingleTimer = xLicEndTimer;
						}
					}
					// Profit streams also take single Ind licenses with the same INN/KPP.
					foreach (License xLic in FindLicenses_SInd_InnKpp(xAccStream.Inn, xAccStream.Kpp)) {
						xLicEndTimer = xLic.GetTimer();
						xAccStream.EnrichOtherLicTable(0, xLicEndTimer + 2, PeriodItemType.SingleProf, xLic.UsersCount);
						if (xAccStream.MaxSingleTimer < xLicEndTimer) {
							xAccStream.MaxSingleTimer = xLicEndTimer;
						}
					}
					break;
				default:							// Остальные ресурсы
					foreach (License xLic in FindLicenses_SImns_InnKpp(xAccStream.Inn, xAccStream.Kpp)) {
						xLicEndTimer = xLic.GetTimer();
						xAccStream.EnrichOtherLicTable(0, xLicEndTimer + 2, PeriodItemType.SingleProf, xLic.UsersCount);
						if (xAccStream.MaxSingleTimer < xLicEndTimer) {
							xAccStream.MaxSingleTimer = xLicEndTimer;
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Distributes multi licenses over streams of one type. The timeline is cut at stream close
		/// timers, at MaxSingleTimer + 2 and at each license's timer + 2, capped at 24336. For each
		/// slice from previous cut + 1 to the cut, every license still active at the cut hands out
		/// up to BranchesCount places in stream list order. Places go to streams with the license's
		/// INN that are neither covered by single licenses nor closed before the cut. Other main
		/// types return at once.
		/// </summary>
		private void Calculate_WholePeriod_MultiLicenses(SolvMainType aLicType) {
			IEnumerable<SolvAccStream>		xAccStreams = null;
			IEnumerable<License>			xLics = null;
			SortedSet<int>					xSplitTimers;
			int								xCurBranchesLimit;

			switch (aLicType) {
			case SolvMainType.Imns:
				xAccStreams = fAccStreams.Where(x => x.AccStreamType == ReportStreamType.Nds);
				xLics = fLics.ImnsMLics;
				break;
			case SolvMainType.Ind:
				xAccStreams = fAccStreams.Where(x => x.AccStreamType == ReportStreamType.SzvTd);
				xLics = fLics.IndMLics;
				break;
			default:
				return;
			}

			xSplitTimers = new SortedSet<int>();
			foreach (var xAccStream in xAccStreams) {
				// Only streams with a close timer add a cut.
				if (xAccStream.LastTimer > 0) {
					xSplitTimers.Add(xAccStream.LastTimer);
				}
				if (xAccStream.MaxSingleTimer > 0) {
					// The first timer after single-license coverage ends becomes a cut.
					xSplitTimers.Add(xAccStream.MaxSingleTimer + 2);
				}
			}
			foreach (var xLic in xLics) {
				xSplitTimers.Add(xLic.GetTimer() + 2);
			}
			// Closing cut, so the last slice ends at this timer.
			xSplitTimers.Add(24336);

			int xPrevSplitTimer = 0;
			foreach (int xSplitTimer in xSplitTimers) {
				// SortedSet iterates in ascending order, so the loop stops at the first cut beyond
				// the cap.
				if (xSplitTimer > 24336) {
					break;
				}

				foreach (var xLic in xLics) {
					// A license whose coverage ended before this cut hands out nothing in the
					// slice.
					if (xLic.GetTimer() + 2 < xSplitTimer) {
						continue;											// пропуск уже истекшей лицензии
					}

					// The place count restarts for every slice and every license, so one stream
					// can take places from several licenses in the same slice.
					xCurBranchesLimit = xLic.BranchesCount.Deinfinite();
					foreach (var xAccStream in xAccStreams) {
						if (IsTaxpayerMatchesToMultiLicense(xAccStream, xLic) == false) {	// комплект отчетности не адресован текущей лицензии
							continue;
						}
						if (xAccStream.MaxSingleTimer + 2 >= xSplitTimer) {					// период уже покрыт разовыми лицензиями
							continue;
						}
						if (xAccStream.LastTimer > 0 && xAccStream.LastTimer < xSplitTimer) {	// комплект отчетности закрыт ранее окончания периода
							continue;
						}
						if (xCurBranchesLimit <= 0) {											// нет свободных мест для новых комплектов отчетности
							break;
						}
						// One place is used per stream served.
						--xCurBranchesLimit;

						switch (aLicType) {
						case SolvMainType.Imns:
							xAccStream.EnrichImnsLicTable(xPrevSplitTimer + 1, xSplitTimer, PeriodItemType.MultiProf, xLic.UsersCount);
							break;
						case SolvMainType.Ind:
							xAccStream.EnrichIndLicTable(xPrevSplitTimer + 1, xSplitTimer, PeriodItemType.MultiProf, xLic.WorkersCount, xLic.UsersCount);
							break;
						}
						// The slice is marked MultiProf on the stream's table as well.
						xAccStream.FillLicTable(xPrevSplitTimer + 1, xSplitTimer, PeriodItemType.MultiProf);
					}

				}
				xPrevSplitTimer = xSplitTimer;
			}
		}

		/// <summary>
		/// Copies licensed periods onto streams that share a taxpayer with NDS or SzvTd streams.
		/// Streams are keyed by INN and KPP for legal entities and by INN alone for persons; other
		/// natures and empty INNs are skipped. Profit streams take periods from matching NDS and
		/// SzvTd streams. All other types except NDS, SzvTd and SalaryReport take them only from
		/// NDS streams.
		/// </summary>
		private void Calculate_WholePeriod_PostMultiLicenses() {
			string					xComplexKey;

			var xIx_ImnsAccStreamsAffected = new MultiMap<string, SolvAccStream>();
			foreach (var xAccStream in fAccStreams) {
				if (xAccStream.Inn.IsNullOrEmpty()) { continue; }

				switch (xAccStream.Nature) {
				case PersonNature.Juridical: xComplexKey = xAccStream.Inn + "|" + xAccStream.Kpp; break;
				case PersonNature.Physical: xComplexKey = xAccStream.Inn; break;
				default: continue;
				}

				// Every stream type is indexed; the type filter is applied when the matches are
				// read.
				xIx_ImnsAccStreamsAffected.Add(xComplexKey, xAccStream);
			}

			foreach (var xAccStream in fAccStreams) {
				switch (xAccStream.AccStreamType) {
				case ReportStreamType.Nds:
				case ReportStreamType.SzvTd:
				case ReportStreamType.SalaryReport:
					break;
				// A Profit stream may match itself through the index, but only NDS and SzvTd
				// matches are copied.
				case ReportStreamType.Profit:
					if (xAccStream.Inn.IsNullOrEmpty()) { continue; }

					switch (xAccStream.Nature) {
					case PersonNature.Juridical: xComplexKey = xAccStream.Inn + "|" + xAccStream.Kpp; break;
					case PersonNature.Physical: xComplexKey = xAccStream.Inn; break;
					default: continue;
					}
					foreach (var xMatchedAccStream in xIx_ImnsAccStreamsAffected.GetValues(xComplexKey)) {
						switch (xMatchedAccStream.AccStreamType) {
						case ReportStreamType.Nds:
						case ReportStreamType.SzvTd:
							xAccStream.EnrichLicTableWithProfPeriods(xMatchedAccStream);
							break;
						}
					}
					break;
				// The remaining stream types copy only from NDS streams.
				default:
					if (xAccStream.Inn.IsNullOrEmpty()) { continue; }

					switch (xAccStream.Nature) {
					case PersonNature.Juridical: xComplexKey = xAccStream.Inn + "|" + xAccStream.Kpp; break;
					case PersonNature.Physical: xComplexKey = xAccStream.Inn; break;
					default: continue;
					}
					foreach (var xMatchedAccStream in xIx_ImnsAccStreamsAffected.GetValues(xComplexKey)) {
						if (xMatchedAccStream.AccStreamType == ReportStreamType.Nds) {
							xAccStream.EnrichLicTableWithProfPeriods(xMatchedAccStream);
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Assigns basic-mode (Gray) timers from five before the version timer (never earlier than
		/// 24216) up to 24336. At each timer every stream type gets two Gray slots, at most one of
		/// them for a Moscow stream. Slots go in list order to streams whose item at that timer is
		/// still None. With three non-Moscow NDS streams and no licenses, the first two turn Gray
		/// and the third stays None.
		/// </summary>
		private void Calculate_WholePeriod_CalcGrays() {
			const int maxMoscowUnits = 20;
			int[]					xMoscowCounters = new int[maxMoscowUnits];
			int[]					xAllCounters = new int[maxMoscowUnits];
			int						xNeededTimer;
			int						xStreamType;

			// V - 6 + 1 gives V - 5 as the first timer.
			xNeededTimer = GetVersionTimer() - 6 + 1;
			if (xNeededTimer < 24216) {
				xNeededTimer = 24216;
			}

			for (int xTimer = xNeededTimer; xTimer < 24336; ++xTimer) {
				// Количество комплектов каждого типа, которые могут работать в базовом режиме
				for (xStreamType = 0; xStreamType < maxMoscowUnits; ++xStreamType) {
					xMoscowCounters[xStreamType] = 1;
					xAllCounters[xStreamType] = 2;
				}

				foreach (var xAccStream in fAccStreams) {
					xStreamType = (int)xAccStream.AccStreamType;
					// Stream types outside 0..19 share bucket 0.
					if (xStreamType < 0 || xStreamType >= maxMoscowUnits) {
						xStreamType = 0;
					}

					if (xAllCounters[xStreamType] <= 0) {
						continue;
					}
					// Licensed timers neither take nor spend a slot.
					if (xAccStream.LicTable(xTimer).ItemType != PeriodItemType.None) {
						continue;
					}

					if (xAccStream.IsMoscow) {
						// A Moscow stream also uses one of the type's two overall slots.
						if (xMoscowCounters[xStreamType] <= 0) {
							continue;
						}
						--xMoscowCounters[xStreamType];
						--xAllCounters[xStreamType];
					} else {
						--xAllCounters[xStreamType];
					}
					// The item is changed in place in the stream's table.
					xAccStream.LicTable(xTimer).ItemType = PeriodItemType.Gray;
				}
			}

			// Завершающий расчет после расстановки базовых периодов
			foreach (var xAccStream in fAccStreams) {
				// CalcAfterCalc runs once every timer has its final item type.
				xAccStream.CalcAfterCalc();
			}
		}

		/// <summary>
		/// Only INN equality counts; KPP and category play no part.
		/// </summary>
		private static bool IsTaxpayerMatchesToMultiLicense(SolvAccStream aAccStream, License aLic) {
			if (!aAccStream.Inn.AreEqual(aLic.Inn)) {
				return false;
			}

			return true;
		}
		#endregion

		#region РПС НДС

		/// <summary>
		/// Trackware templates are checked against the previous quarter's timer; other NDS
		/// templates use the request period.
		/// </summary>
		private SolvResponse SolveForPeriodAndDoc_Nds(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xPeriodTimer;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptyResponse();
			}
			xPeriodTimer = aRequest.PeriodTimer();
			if (IsTemplateType_Trackware(ref aRequest.TemplTypeID)) {
				return GetLic_Nds(xAccStream, SolvUtils.ShiftTimerByQuartal(xPeriodTimer, -1));
			}
			return GetLic_Nds(xAccStream, xPeriodTimer);
		}

		private SolvResponse GetLic_Nds(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xTimer;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptyResponse();
			}
			xTimer = aRequest.PeriodTimer();
			return GetLic_Nds(xAccStream, xTimer);
		}

		/// <summary>
		/// Best NDS license for a timer in the NdsJur INN/KPP index. A license counts while its
		/// timer + 2 is not below aTimer, and a higher NDS subtype replaces the current result. A
		/// license with the current subtype, including None while nothing better was found, sets
		/// full power and merges users through EnrichAndDeinfinite. With no license the power stays
		/// None.
		/// </summary>
		private SolvResponse GetLic_Nds(SolvAccStream aAccStream, int aTimer) {
			SolvResponse			xResult;

			if (aAccStream == null) {
				return EmptyResponse();
			}

			xResult = new SolvResponse { Power = SolvPower.None, SubType = SolvSubType.None, UsersCount = 0 };
			foreach (License xLic in FindLicenses_Nds_InnKpp(aAccStream.Inn, aAccStream.Kpp)) {
				// Licenses ending more than two timers before aTimer are ignored.
				if (xLic.GetTimer() + 2 < aTimer) {
					continue;
				}

				// From None only NDS-ladder subtypes count as better.
				if (IsBetterSubtype(EnBetterSubtypeClass.Nds, xResult.SubType, xLic.SubType)) {
					xResult.Power = SolvPower.Full;
					xResult.SubType = xLic.SubType;
					xResult.UsersCount = xLic.UsersCount.Deinfinite();
				} else if (xResult.SubType == xLic.SubType) {
					xResult.Power = SolvPower.Full;
					SolvUtils.EnrichAndDeinfinite(ref xResult.UsersCount, xLic.UsersCount);
				}
			}

			xResult.NormalizeCounts();

			return xResult;
		}

		private static bool IsTemplateType_BigNdsRegistry(ref Guid aTemplTypeID) {
			return aTemplTypeID == B2DocForms.NdsRegistry0_1155110.Type_Guid || aTemplTypeID == B2DocForms.NdsRegistry0_1155111.Type_Guid ||
				aTemplTypeID == B2DocForms.NdsRegistry0_1155112.Type_Guid || aTemplTypeID == B2DocForms.NdsRegistry0_1155113.Type_Guid;
		}
		private static bool IsTemplateType_Trackware(ref Guid aTemplTypeID) { return aTemplTypeID == B2DocForms.Trackware_01_865.Type_Guid || aTemplTypeID == B2DocForms.Trackware_02_866.Type_Guid || aTemplTypeID == B2DocForms.Trackware_03_867.Type_Guid || aTemplTypeID == B2DocForms.Trackware_04_868.Type_Guid; }
		private static bool IsTemplateType_BigNds(ref Guid aTemplTypeID) { return aTemplTypeID == B2DocForms.NdsBig.Type_Guid; }

		/// <summary>
		/// NDS limits by template. The big NDS form gets 10000, 100000, 250000 rows and sheets, or
		/// no limit (-1), by subtype. The registries get the same row limits with unlimited sheets,
		/// and Trackware, checked one quarter back, gets no limit. Without full power each gets one
		/// row and one sheet, and other templates get the empty dynamic response.
		/// </summary>
		private SolvDynResponse SolveDynamicsForDoc_Nds(SolvRequestData aRequest) {
			SolvDynResponse		xResponse = null;
			SolvAccStream		xAccStream;
			int					xPeriodTimer;
			Guid				xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				xResponse = EmptyDynResponse();
			} else {
				xPeriodTimer = aRequest.PeriodTimer();
				xTemplTypeID = aRequest.TemplTypeID;
				SolvResponse xTarif = null;
				xResponse = new SolvDynResponse { Power = SolvPower.None, RowsLimit = 1, SheetsLimit = 1 };

				if (IsTemplateType_BigNds(ref xTemplTypeID)) {
					xTarif = GetLic_Nds(xAccStream, xPeriodTimer);
					if (xTarif != null) {
						switch (xTarif.Power) {
						case SolvPower.Full:
							xResponse.Power = SolvPower.Full;
							switch (xTarif.SubType) {
							case SolvSubType.NdsCorrectOrg:
								xResponse.RowsLimit = 10000;
								xResponse.SheetsLimit = 10000;
								break;
							case SolvSubType.NdsCorrectStd:
								xResponse.RowsLimit = 100000;
								xResponse.SheetsLimit = 100000;
								break;
							case SolvSubType.NdsCorrectFull:
								xResponse.RowsLimit = 250000;
								xResponse.SheetsLimit = 250000;
								break;
							case SolvSubType.NdsFull:
								xResponse.RowsLimit = -1;
								xResponse.SheetsLimit = -1;
								break;
							default:
								xResponse.RowsLimit = 1;
								xResponse.SheetsLimit = 1;
								break;
							}
							break;
						default:
							xResponse.Power = SolvPower.Gray;
							xResponse.RowsLimit = 1;
							xResponse.SheetsLimit = 1;
							break;
						}
					}
				} else if (IsTemplateType_BigNdsRegistry(ref xTemplTypeID)) {
					xTarif = GetLic_Nds(xAccStream, xPeriodTimer);
					if (xTarif != null) {
						switch (xTarif.Power) {
						case SolvPower.Full:
							xResponse.Power = SolvPower.Full;
							switch (xTarif.SubType) {
							case SolvSubType.NdsCorrectOrg:
								xResponse.RowsLimit = 10000;
								xResponse.SheetsLimit = -1;
								break;
							case SolvSubType.NdsCorrectStd:
								xResponse.RowsLimit = 100000;
								xResponse.SheetsLimit = -1;
								break;
							case SolvSubType.NdsCorrectFull:
								xResponse.RowsLimit = 250000;
								xResponse.SheetsLimit = -1;
								break;
							case SolvSubType.NdsFull:
								xResponse.RowsLimit = -1;
								xResponse.SheetsLimit = -1;
								break;
							default:
								xResponse.RowsLimit = 1;
								xResponse.SheetsLimit = 1;
								break;
							}
							break;
						default:
							xResponse.Power = SolvPower.Gray;
							xResponse.RowsLimit = 1;
							xResponse.SheetsLimit = 1;
							break;
						}
					}
				} else if (IsTemplateType_Trackware(ref xTemplTypeID)) {
					// Trackware licensing is looked up one quarter before the request period.
					xTarif = GetLic_Nds(xAccStream, SolvUtils.ShiftTimerByQuartal(xPeriodTimer, -1));
					if (xTarif != null) {
						switch (xTarif.Power) {
						case SolvPower.Full:						// безлимит
							xResponse.Power = SolvPower.Full;
							xResponse.RowsLimit = -1;
							xResponse.SheetsLimit = -1;
							break;
						default:
							xResponse.Power = SolvPower.Gray;
							xResponse.RowsLimit = 1;
							xResponse.SheetsLimit = 1;
							break;
						}
					}
				}

				if (xTarif == null) {
					xResponse = EmptyDynResponse();
				}
			}

			xResponse.Normalize();
			return xResponse;
		}

		/// <summary>
		/// The three NDS form families need a full NDS license to be created, and other templates
		/// are granted. An unknown stream is an error.
		/// </summary>
		private SolvOperResponse SolveCanCreateDoc_Nds(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xPeriodTimer;
			Guid				xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			xPeriodTimer = aRequest.PeriodTimer();
			xTemplTypeID = aRequest.TemplTypeID;

			if (xAccStream == null) {
				return new SolvOperResponse {
					Power = SolvPower.None,
					IsGranted = false,
					ErrorCaption = cErrorCaption,
					ErrorMessage = $"Не найден комплект отчетности {aRequest.AccStreamID}."
				};
			}

			if (IsTemplateType_BigNds(ref xTemplTypeID)) {
				SolvResponse xTarif = GetLic_Nds(xAccStream, xPeriodTimer);
				if (xTarif.Power == SolvPower.Full) {
					return new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
				} else {
					return new SolvOperResponse {
						Power = xTarif.Power,
						IsGranted = false,
						ErrorCaption = cGrayLimitCaption,
						ErrorMessage = "Для работы с указанным документом требуется дополнительная лицензия \"" + SolvDicts.GetMainTypeName(SolvMainType.NdsJur) + "\"."
					};
				}
			} else if (IsTemplateType_BigNdsRegistry(ref xTemplTypeID)) {
				SolvResponse xTarif = GetLic_Nds(xAccStream, xPeriodTimer);
				if (xTarif.Power == SolvPower.Full) {
					return new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
				} else {
					return new SolvOperResponse {
						Power = xTarif.Power,
						IsGranted = false,
						ErrorCaption = cGrayLimitCaption,
						ErrorMessage = "Для работы с указанным документом требуется дополнительная лицензия \"" + SolvDicts.GetMainTypeName(SolvMainType.NdsJur) + "\"."
					};
				}
			} else if (IsTemplateType_Trackware(ref xTemplTypeID)) {
				SolvResponse xTarif = GetLic_Nds(xAccStream, SolvUtils.ShiftTimerByQuartal(xPeriodTimer, -1));
				if (xTarif.Power == SolvPower.Full) {
					return new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
				} else {
					return new SolvOperResponse {
						Power = xTarif.Power,
						IsGranted = false,
						ErrorCaption = cGrayLimitCaption,
						ErrorMessage = "Для работы с указанным документом требуется дополнительная лицензия \"" + SolvDicts.GetMainTypeName(SolvMainType.NdsJur) + "\"."
					};
				}
			}

			return new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
		}

		/// <summary>
		/// For the NDS forms the default rules use the NDS license; for others the tariff stays
		/// null and SolvePeriod decides.
		/// </summary>
		private SolvOperResponse SolveOperation_Nds(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			int					xPeriodTimer;
			Guid				xTemplTypeID;

			xAccStream = FindAccStream(aRequest);
			xPeriodTimer = aRequest.PeriodTimer();
			xTemplTypeID = aRequest.TemplTypeID;

			SolvResponse xTarif = null;
			if (xAccStream == null) {
				return new SolvOperResponse {
					Power = SolvPower.None,
					IsGranted = false,
					ErrorCaption = cErrorCaption,
					ErrorMessage = $"Не найден комплект отчетности {aRequest.AccStreamID}."
				};
			}
			if (IsTemplateType_BigNds(ref xTemplTypeID)) {
				xTarif = GetLic_Nds(xAccStream, xPeriodTimer);
			} else if (IsTemplateType_BigNdsRegistry(ref xTemplTypeID)) {
				xTarif = GetLic_Nds(xAccStream, xPeriodTimer);
			} else if (IsTemplateType_Trackware(ref xTemplTypeID)) {
				xTarif = GetLic_Nds(xAccStream, SolvUtils.ShiftTimerByQuartal(xPeriodTimer, -1));
			}

			SolvOperResponse xOperResponse = IntSolveOperation_Default(aRequest, xTarif);
			return xOperResponse;
		}
		#endregion

		#region Общие расчетные функции

		/// <summary>
		/// Full period power gives the professional limits; any other power gives the basic-mode
		/// limits.
		/// </summary>
		private SolvDynResponse SolveDynamicsForDoc_General(SolvRequestData aRequest) {
			SolvResponse		xResponse;
			SolvDynResponse		xDynResponse = null;

			xResponse = SolvePeriod(aRequest);
			switch (xResponse.Power) {
			case SolvPower.None:
			case SolvPower.Gray:
			default:
				xDynResponse = GetDynLimitForGrayPeriod_General(aRequest);
				break;
			case SolvPower.Full:
				xDynResponse = GetDynLimitForProfPeriod_General(aRequest);
				break;
			}

			xDynResponse.Normalize();
			return xDynResponse;
		}

		/// <summary>
		/// Basic-mode limits start at one row and one sheet. SalaryReport streams get five rows and
		/// two sheets; a few templates raise only their row limit, and Edupr has no limits.
		/// </summary>
		private SolvDynResponse GetDynLimitForGrayPeriod_General(SolvRequestData aRequest, SolvPower aForPower = SolvPower.Gray) {
			SolvDynResponse		xResponse;
			SolvAccStream		xAccStream;
			Guid				xDocFormTypeID;

			xResponse = new SolvDynResponse { Power = aForPower, RowsLimit = 1, SheetsLimit = 1 };

			xAccStream = FindAccStream(aRequest);
			// The SalaryReport rule applies before, and instead of, the template checks.
			if (xAccStream != null && xAccStream.AccStreamType == ReportStreamType.SalaryReport) {
				xResponse.RowsLimit = 5;
				xResponse.SheetsLimit = 2;
			} else {
				xDocFormTypeID = aRequest.TemplTypeID;
				if (xDocFormTypeID == B2DocForms.Ndfl6_Old.Type_Guid) {
					xResponse.RowsLimit = 4;
				} else if (xDocFormTypeID == B2DocForms.Nds.Type_Guid) {
					xResponse.RowsLimit = 10;
				} else if (xDocFormTypeID == B2DocForms.Fuoks.Type_Guid) {
					xResponse.RowsLimit = 2;
				} else if (xDocFormTypeID == B2DocForms.Edupr.Type_Guid) {
					xResponse.RowsLimit = -1;
					xResponse.SheetsLimit = -1;
				}
			}

			xResponse.Normalize();
			return xResponse;
		}

		/// <summary>
		/// Full mode has no limits, except a Fuoks document on a stream without a Fuoks license for
		/// the year, which gets four rows and four sheets.
		/// </summary>
		private SolvDynResponse GetDynLimitForProfPeriod_General(SolvRequestData aRequest) {
			SolvDynResponse		xResponse;
			Guid				xDocFormTypeID;
			SolvAccStream		xAccStream;

			xResponse = new SolvDynResponse { Power = SolvPower.Full, RowsLimit = -1, SheetsLimit = -1 };
			xDocFormTypeID = aRequest.TemplTypeID;
			if (xDocFormTypeID == B2DocForms.Fuoks.Type_Guid && HasAppropriateFuoksLic(aRequest) == false) {
				xAccStream = FindAccStream(aRequest);
				if (xAccStream != null) {
					if (xAccStream.Category == TaxPayerTypeEnum.UNP) {
						xResponse.RowsLimit = 4;
						xResponse.SheetsLimit = 4;
					} else {
						xResponse.RowsLimit = 4;
						xResponse.SheetsLimit = 4;
					}
				}
			}

			xResponse.Normalize();
			return xResponse;
		}

		/// <summary>
		/// Creation rule for general templates. Full power grants creation. Gray grants it up to
		/// the basic-mode document limit, counted per stream, period and template. None is refused
		/// with a message chosen by cause, and FatcaClient streams go to the OFR rules.
		/// </summary>
		private SolvOperResponse SolveCanCreateDoc_General(SolvRequestData aRequest) {
			SolvOperResponse	xOperResponse;
			SolvAccStream		xAccStream;
			SolvResponse		xTarif;
			int					xDocsLimitForGrayPeriod;
			int					xDocsCountWherePeriodIsLike;
			Guid				xPeriodID;

			xAccStream = FindAccStream(aRequest);
			// SolvePeriod runs before the null check; for an unknown stream it returns the empty
			// response.
			xTarif = SolvePeriod(aRequest);

			if (xAccStream == null) {
				xOperResponse = new SolvOperResponse {
					Power = SolvPower.None,
					IsGranted = false,
					ErrorCaption = cErrorCaption,
					ErrorMessage = $"Не найден комплект отчетности {aRequest.AccStreamID}."
				};
				xOperResponse.Normalize();
				return xOperResponse;
			}
			// The OFR rules compute their own license, ignoring the period result above.
			if (xAccStream.AccStreamType == ReportStreamType.FatcaClient) {
				return SolveCanCreateDoc_Ofr(aRequest);
			}

			switch (xTarif.Power) {
			case SolvPower.Full:
				xOperResponse = new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
				break;
			case SolvPower.Gray:
				xDocsLimitForGrayPeriod = GetDocsLimitForGrayPeriod(aRequest);
				// An unlimited tier grants without counting existing documents.
				if (xDocsLimitForGrayPeriod.IsUnlimited()) {
					xOperResponse = new SolvOperResponse { Power = SolvPower.Gray, IsGranted = true };
				} else if (xDocsLimitForGrayPeriod == 0) {
					xOperResponse = new SolvOperResponse {
						Power = SolvPower.Gray,
						IsGranted = false,
						ErrorCaption = cGrayLimitCaption,
						ErrorMessage = "В базовом (нелицензионном) режиме не допускается создание документов в периодах отчетности данного типа.",
					};
				} else {
					xPeriodID = aRequest.PeriodID;
					// Without a period ID, the period is resolved from year and month.
					if (xPeriodID.IsEmpty()) {
						xPeriodID = CachedDbDicts.GetPeriod(aRequest.PeriodYear, aRequest.PeriodMonthID).ID;
					}
					xDocsCountWherePeriodIsLike = SolverToServerPortal.Server.GetDocTypesCountInPeriod(
						aRequest.AccStreamID, xPeriodID, aRequest.TemplTypeID);

					// The new document must fit: with a limit of 2 and one existing document, 1 +
					// 1 ≤ 2 grants; with two existing it is refused.
					if (xDocsCountWherePeriodIsLike + 1 <= xDocsLimitForGrayPeriod) {		
						xOperResponse = new SolvOperResponse { Power = SolvPower.Gray, IsGranted = true };
					} else {
						xOperResponse = new SolvOperResponse {
							Power = SolvPower.Gray,
							IsGranted = false,
							ErrorCaption = cGrayLimitCaption,
							ErrorMessage = "В базовом (нелицензионном) режиме в указанном периоде отчетности допускается создание не более "
								+ (xDocsLimitForGrayPeriod == 1 ? "одной отчетной формы" : xDocsLimitForGrayPeriod.ToString() + " отчетных форм")
								+ " одновременно.",
						};
					}
				}
				break;
			case SolvPower.None:
				xOperResponse = new SolvOperResponse {
					Power = SolvPower.None,
					IsGranted = false,
					ErrorCaption = cGrayLimitCaption,
				};
				// Causes are tested in order: a closed stream, a stream that got no Gray timers, a
				// period at least six timers before the version timer, and finally the period
				// type.
				if (xAccStream.IsClosedInPeriod(aRequest.PeriodYear, aRequest.PeriodMonthID)) {
					xOperResponse.ErrorMessage = "В данном комплекте отчетности деятельность завершена. Создание документов недоступно.";
				} else if (xAccStream.HasGrayPeriods == false) {
					xOperResponse.ErrorMessage = "Допускается использование одновременно не более одного комплекта отчетности, работающего в базовом режиме. "
						+ "Данный комплект отчетности выходит за это ограничение, поэтому создание в нем новых документов не допускается.";
				} else if (aRequest.PeriodTimer() <= GetVersionTimer() - 6) {
					xOperResponse.ErrorMessage = "В базовом (нелицензионном) режиме не допускается создание документов в прошедших периодах отчетности.";
				} else {
					xOperResponse.ErrorMessage = "В базовом (нелицензионном) режиме не допускается создание документов в периодах отчетности данного типа.";
				}
				break;
			default:
				xOperResponse = new SolvOperResponse {
					Power = SolvPower.None,
					IsGranted = false,
					ErrorCaption = cGrayLimitCaption,
					ErrorMessage = "В базовом (нелицензионном) режиме не допускается создание документов в периодах отчетности данного типа.",
				};
				break;
			}

			xOperResponse.Normalize();
			return xOperResponse;
		}

		/// <summary>
		/// Export to the alternate format for Fuoks documents depends only on the Fuoks license;
		/// every other case uses the default rules on the period power.
		/// </summary>
		private SolvOperResponse SolveOperation_General(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			SolvResponse		xTarif;
			SolvOperResponse	xOperResponse;

			xAccStream = FindAccStream(aRequest);

			xTarif = SolvePeriod(aRequest);
			switch (aRequest.Operation) {
			case SolvOperation.ExportToAltKnd:
				if (aRequest.TemplTypeID == B2DocForms.Fuoks.Type_Guid) {
					xOperResponse = new SolvOperResponse();
					if (HasAppropriateFuoksLic(aRequest)) {
						xOperResponse.Power = SolvPower.Full;
						xOperResponse.IsGranted = true;
					} else {
						xOperResponse.Power = SolvPower.None;
						xOperResponse.IsGranted = false;
						xOperResponse.ErrorCaption = cGrayLimitCaption;
						xOperResponse.ErrorMessage = $"Данный функционал требует наличия лицензии \"{SolvDicts.GetMainTypeName(SolvMainType.Fuoks)}\".";
					}
					return xOperResponse;
				}
				break;
			}

			xOperResponse = IntSolveOperation_Default(aRequest, xTarif);
			return xOperResponse;
		}

		/// <summary>
		/// Common operation rule. Full power grants everything. Under Gray or None, calculation
		/// messages, validation, format-logic checks, filling from the previous period and the
		/// filling instruction are refused with a matching message. Every other operation is
		/// granted with Full power.
		/// </summary>
		private SolvOperResponse IntSolveOperation_Default(SolvRequestData aRequest, SolvResponse aPeriodLicResp = null) {
			SolvOperResponse	xOperResponse;
			SolvAccStream		xAccStream;

			xOperResponse = new SolvOperResponse();

			xAccStream = FindAccStream(aRequest);

			// A null tariff is replaced by the period-wide result.
			if (aPeriodLicResp == null) {
				aPeriodLicResp = SolvePeriod(aRequest);
			}
			if (aPeriodLicResp.Power == SolvPower.Full) {
				xOperResponse.Power = SolvPower.Full;
				xOperResponse.IsGranted = true;
			} else if (aPeriodLicResp.Power == SolvPower.Gray || aPeriodLicResp.Power == SolvPower.None) {
				xOperResponse.Power = aPeriodLicResp.Power;
				xOperResponse.IsGranted = false;
				xOperResponse.ErrorCaption = cGrayLimitCaption;
				xOperResponse.ErrorMessage = "Данный функционал доступен только в полнофункциональном режиме.";
				switch (aRequest.Operation) {
				case SolvOperation.ShowMessages:
					xOperResponse.ErrorMessage = "Расчет документа доступен только в полнофункциональном режиме.";
					break;
				case SolvOperation.ValidateDoc:
					xOperResponse.ErrorMessage = "Проверка документа доступна только в полнофункциональном режиме.";
					break;
				case SolvOperation.FLcheckDoc:
					xOperResponse.ErrorMessage = "Форматно-логический контроль документа доступен только в полнофункциональном режиме.";
					break;
				case SolvOperation.FillFromPrevPeriod:
					xOperResponse.ErrorMessage = "Перенос данных из предыдущего периода доступен только в полнофункциональном режиме.";
					break;
				case SolvOperation.ShowFillingInstruction:
					xOperResponse.ErrorMessage = "Инструкция по заполнению документа доступна только в полнофункциональном режиме.";
					break;
				case SolvOperation.ExportToAltKnd:
				case SolvOperation.LineRotation:
				// Operations not listed above are granted, and the refusal text set before the
				// switch is cleared.
				default:
					xOperResponse.Power = SolvPower.Full;
					xOperResponse.IsGranted = true;
					xOperResponse.ErrorCaption = null;
					xOperResponse.ErrorMessage = null;
					break;
				}
			}

			xOperResponse.Normalize();
			return xOperResponse;
		}
		#endregion

		#region РПС Taxmon

		/// <summary>
		/// Regular period requests on Taxmon streams use the year-based license check.
		/// </summary>
		private SolvResponse SolveRegularPeriod_Taxmon(SolvRequestData aRequest) {
			return GetLic_Taxmon(aRequest);
		}

		private SolvResponse SolveForPeriodAndDoc_Taxmon(SolvRequestData aRequest) {
			return GetLic_Taxmon(aRequest);
		}

		/// <summary>
		/// True when a Taxmon license for the stream's INN and KPP lasts to the requested year or
		/// later; false for an unknown stream.
		/// </summary>
		private bool HasAppropriateTaxmonLic(SolvRequestData aRequest) {
			SolvAccStream			xAccStream;
			bool					xHasFuoksLicForYear;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return false;
			}

			xHasFuoksLicForYear = false;
			foreach (License xLic in FindLicenses_Taxmon_InnKpp(xAccStream.Inn, xAccStream.Kpp)) {
				if (xLic.TermYear >= aRequest.PeriodYear) {
					xHasFuoksLicForYear = true;
					break;
				}
			}
			return xHasFuoksLicForYear;
		}

		/// <summary>
		/// Resolves the stream and checks Taxmon licenses for the request year; an unknown stream
		/// gives the empty response.
		/// </summary>
		private SolvResponse GetLic_Taxmon(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				return EmptyResponse();
			}
			return GetLic_Taxmon(xAccStream, aRequest.PeriodYear);
		}

		/// <summary>
		/// Like the overload above, but also reports through rAccStreamFound whether the stream
		/// exists, so callers can tell an unknown stream from a missing license.
		/// </summary>
		private SolvResponse GetLic_Taxmon(SolvRequestData aRequest, out bool rAccStreamFound) {
			SolvAccStream		xAccStream;

			xAccStream = FindAccStream(aRequest);
			if (xAccStream == null) {
				rAccStreamFound = false;
				return EmptyResponse();
			}
			rAccStreamFound = true;
			return GetLic_Taxmon(xAccStream, aRequest.PeriodYear);
		}

		/// <summary>
		/// Taxmon licenses are checked by year only: every license with a term year of at least
		/// aYear grants full power and adds its users. The subtype is left None.
		/// </summary>
		private SolvResponse GetLic_Taxmon(SolvAccStream aAccStream, int aYear) {
			SolvResponse			xResult;

			if (aAccStream == null) {
				return EmptyResponse();
			}

			xResult = new SolvResponse { Power = SolvPower.None, SubType = SolvSubType.None, UsersCount = 0 };
			foreach (License xLic in FindLicenses_Taxmon_InnKpp(aAccStream.Inn, aAccStream.Kpp)) {
				// A license whose term ended before the requested year is ignored.
				if (xLic.TermYear < aYear) {
					continue;
				}

				xResult.Power = SolvPower.Full;
				// Users of all qualifying licenses are merged into one count.
				SolvUtils.EnrichAndDeinfinite(ref xResult.UsersCount, xLic.UsersCount);
			}
			
			xResult.NormalizeCounts();
			return xResult;
		}

		/// <summary>
		/// A full Taxmon license removes row and sheet limits; otherwise one row and one sheet.
		/// </summary>
		private SolvDynResponse SolveDynamicsForDoc_Taxmon(SolvRequestData aRequest) {
			SolvDynResponse			xResponse;
			SolvResponse			xTarif;

			xResponse = new SolvDynResponse { Power = SolvPower.None, RowsLimit = 1, SheetsLimit = 1 };

			xTarif = GetLic_Taxmon(aRequest);
			if (xTarif != null) {
				switch (xTarif.Power) {
				case SolvPower.Full:
					xResponse.Power = SolvPower.Full;
					xResponse.RowsLimit = -1;
					xResponse.SheetsLimit = -1;
					break;
				default:
					xResponse.Power = SolvPower.Gray;
					xResponse.RowsLimit = 1;
					xResponse.SheetsLimit = 1;
					break;
				}
			}

			if (xTarif == null) {
				xResponse = EmptyDynResponse();
			}

			xResponse.Normalize();
			return xResponse;
		}

		/// <summary>
		/// An unknown stream is an error. On a Taxmon stream a full license is required, and the
		/// period's document count is checked against the subtype's limit. On other streams only a
		/// full Taxmon license is required.
		/// </summary>
		private SolvOperResponse SolveCanCreateDoc_Taxmon(SolvRequestData aRequest) {
			SolvAccStream		xAccStream;
			SolvResponse		xTarif;
			bool				xFound;

			xTarif = GetLic_Taxmon(aRequest, out xFound);
			xAccStream = FindAccStream(aRequest);

			if (xFound == false || xAccStream == null) {
				return new SolvOperResponse {
					Power = SolvPower.None,
					IsGranted = false,
					ErrorCaption = cErrorCaption,
					ErrorMessage = $"Не найден комплект отчетности {aRequest.AccStreamID}."
				};
			}

			// Only Taxmon streams have a per-period document count limit.
			if (xAccStream.AccStreamType == ReportStreamType.Taxmon) {
				if (xTarif.Power != SolvPower.Full)
				{
					return new SolvOperResponse { Power = xTarif.Power, IsGranted = false, ErrorCaption = cGrayLimitCaption, ErrorMessage = $"Для работы с указанным документом требуется лицензия \"{SolvDicts.GetMainTypeName(SolvMainType.Taxmon)}\"." };
				}

				// A limit of -1 or 1000000000 skips the count.
				int xCountLimit = GetLicenseSubTypeDocsLimit_Taxmon(xTarif.SubType);
				if (xCountLimit == -1 || xCountLimit >= 1000000000) {
					return new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
				}

				int xCurrentDocCount = SolverToServerPortal.Server.GetDocTypesCountForTaxmon(aRequest.AccStreamID, aRequest.PeriodID, aRequest.TemplTypeID, false);
				// Creation is refused once the count reaches the limit, for example three
				// documents under a limit of 3.
				if (xCurrentDocCount >= xCountLimit) {
					string xNoun = (xCurrentDocCount == 1 ? "одной отчетной формы" : xCountLimit + " отчетных форм");
					string xMsg = $"Согласно действующей лицензии, в указанном периоде отчетности допускается создание не более {xNoun} одновременно.";
					return new SolvOperResponse { Power = xTarif.Power, IsGranted = false, ErrorCaption = cLicenseLimitCaption, ErrorMessage = xMsg };
				}
				return new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
			}

			if (xTarif.Power != SolvPower.Full) {
				return new SolvOperResponse { Power = xTarif.Power, IsGranted = false, ErrorCaption = cGrayLimitCaption, ErrorMessage = $"Для работы с указанным документом требуется лицензия \"{SolvDicts.GetMainTypeName(SolvMainType.Taxmon)}\"." };
			}

			return new SolvOperResponse { Power = SolvPower.Full, IsGranted = true };
		}

		/// <summary>
		/// An unknown stream is an error; otherwise the default rules use the Taxmon license.
		/// </summary>
		private SolvOperResponse SolveOperation_Taxmon(SolvRequestData aRequest) {
			var		xTarif = default(SolvResponse);
			bool	xIsAccStreamFound;

			xTarif = GetLic_Taxmon(aRequest, out xIsAccStreamFound);
			if (xIsAccStreamFound == false) {
				return new SolvOperResponse {
					Power = SolvPower.None,
					IsGranted = false,
					ErrorCaption = cErrorCaption,
					ErrorMessage = $"Не найден комплект отчетности {aRequest.AccStreamID}."
				};
			}
			var xOperResponse = IntSolveOperation_Default(aRequest, xTarif);
			return xOperResponse;
		}

		/// <summary>
		/// Per-period document limits by Taxmon subtype: 3, 6 and 9, with -1 for TaxmonType10,
		/// which SolveCanCreateDoc_Taxmon treats as no limit. Any other subtype gives 0.
		/// </summary>
		private static int GetLicenseSubTypeDocsLimit_Taxmon(SolvSubType aSubType) {
			switch (aSubType) {
			case SolvSubType.TaxmonType3: return 3;
			case SolvSubType.TaxmonType6: return 6;
			case SolvSubType.TaxmonType9: return 9;
			case SolvSubType.TaxmonType10: return -1;
			default: return 0;
			}
		}

		#endregion
	}
}
