/*
 * Checks a 2022-form РСВ document in two passes. CheckPersonalRecords reads the per-person
 * subdocuments and checks identity data and contribution arithmetic for the document's own
 * records. It also adds every record's amounts into the per-tariff-code dictionaries fMainRecs3
 * and fAddRecs3. CheckSections12 then compares those dictionaries with the sheets held in fKpr, so
 * it must run after the personal pass. DoChecking fixes the reporting month, year and minimum wage
 * used by both passes before either starts. Findings are reported through AddError and
 * AddStdErrorSum, with the Place helpers supplying the location text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Enums;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022;
using DrasaVex.Client.Main.Export.Cells;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2022
{
	/// <summary>
	/// Класс, осуществляющий проверку РСВ1 с 2021 года.
	/// </summary>
	internal class Check_Rsv_2022 : PfrCheckBase
	{
		/// <summary>
		/// Selects which rows CheckPersonalRecords loads. OnlyCurrent takes the main-volume
		/// subdocuments of this document, and AllCorrs takes all actual subdocuments returned for
		/// this document ID. Any other value makes that method return after clearing the summaries.
		/// </summary>
		public enum CheckType
		{
			None,
			OnlyCurrent,
			AllCorrs
		}

		/// <summary>
		/// Per-document cache entry built by GetDocInfo, so rows that share a document ID load the
		/// slot, context and year corrections once.
		/// </summary>
		private class DocInfo
		{
			public Guid DocID;
			public DocSlot Doc;
			public PfrDocContext DocContext;
			public DrasaVex.Domain.QueryRecords.Pfr.YearDocCorrections YearDocCorrections;
		}

		/// <summary>
		/// Also gates the section 1 comparisons: for a correction document they run only in
		/// AllCorrs mode.
		/// </summary>
		private CheckType fCheckType = CheckType.OnlyCurrent; //на время проверки детального содержимого документа (кпр)

		/// <summary>
		/// Record being processed in the current loop iteration; reset to null after every row.
		/// </summary>
		private RootRec fRec;
		private RootRec fOptRec;

		/// <summary>
		/// Set in DoChecking; a cancelling record inside a correction is left out of the summary
		/// and the fee checks, and the section 1 comparisons run only in AllCorrs mode.
		/// </summary>
		private bool fIsCorrection;

		//Сводные данные записей о сумме начисленного дохода, сумме выплат и исчисленных взносах по категориям
		private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
		/// <summary>
		/// Keyed by additional tariff code; besides money sums it counts, per month, the records
		/// with positive fees.
		/// </summary>
		private Dictionary<string, CalcRec> fAddRecs3 = new Dictionary<string, CalcRec>();

		//параметры заполнения и проверки Раздела1
		private DocSlot fPrevDoc;
		private IKprCellsStorage fPrevKpr;
		private int fMainKprFeesCount;
		private string fOneMainRate; //для случая одной ставки тарифа для разд.1

		private List<CalcRec> fRecs112;
		private List<CalcRec> fRecs131;
		private List<CalcRec> fRecs132;

		//актуальный МРОТ
		private decimal fMrot;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public Check_Rsv_2022()
			: base()
		{
		}

		/// <summary>
		/// Выполнить проверку.
		/// </summary>
		protected override void DoChecking()
		{
			// Single-step progress indicator that the user may stop.
			fProgressBlock.SetAppearance(true, 1, 0);
			fProgressBlock.StopEnabled = true;
			fProgressBlock.Position = 0;

			// Without a period start date no reporting period can be fixed, so the check aborts
			// with a critical error.
			if (Stuff.IsNullOrEmpty(fDoc.Period.BeginDate))
				throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");

			fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2022, false) as RootRec;
			fIsCorrection = fDoc.IsCorrection();
			// The last month of the period becomes the actual month, e.g. a period ending 30 June
			// 2022 gives fActualBeg 1 June 2022 and fActualEnd the end of June. If EndDate is
			// null, GetValueOrDefault yields month 1.
			fCorrYear = fDoc.Period.Year;
			fCorrMonth = fDoc.Period.EndDate.GetValueOrDefault().Month;
			fActualDate = new DateTime(fCorrYear, fCorrMonth, 1);
			fActualYear = fCorrYear;

			fActualMonth = fCorrMonth;
			fActualBeg = new DateTime(fCorrYear, fCorrMonth, 1);
			fActualEnd = Stuff.EndOfMonth(fCorrYear, fCorrMonth);

			// Minimum wage for the year; CheckFees3 requires the НР-group base to equal it in
			// months with МС or ОВЭД amounts.
			fMrot = PfrRatesDicts.GetMrot(fCorrYear);

			// Set up before any record is checked, because CheckPersonalRecords checks SNILS and
			// INN per person.
			InitInnSnilsUniqueChecking();

			// Must precede CheckSections12, which reads fMainRecs3 and fAddRecs3 filled here.
			CheckPersonalRecords();
			CheckSections12();
		}

		/// <summary>
		/// Проверить персонифицированные записи
		/// </summary>
		private void CheckPersonalRecords()
		{
			OiDataTable tbl = null;
			OiDataColumn colPersonalRecID = null;
			OiDataColumn colPersonalPersonID = null;
			OiDataColumn colSubdocType = null;
			OiDataColumn colDocID = null;
			OiDataColumn colDbNum = null;

			// Cleared so that a repeated run does not add the same records twice.
			fMainRecs3.Clear();
			fAddRecs3.Clear();

			Dictionary<Guid, DocInfo> docinfos = new Dictionary<Guid, DocInfo>();

			if (fCheckType == CheckType.OnlyCurrent)
			{
				//только текущий документ
				tbl = WcfPfrDocQueries.GetSubdocsList_Solo(
					fDoc.DbNo, fDocContext.FindVolumeByCode("main"),
					new List<PfrSubDocType>() { PfrSubDocType.RsvData2022 }, false);
				// OnlyCurrent rows carry no document ID; every row is taken as belonging to fDoc.
				colPersonalRecID = tbl.FindColumn("ID");
				colPersonalPersonID = tbl.FindColumn("PersonID");
				colSubdocType = tbl.FindColumn("SubdocType");
			}
			else if (fCheckType == CheckType.AllCorrs)
			{
				//все действующие записи
				tbl = WcfPfrFormQueries.Rsv2022_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);
				colPersonalRecID = tbl.FindColumn("ID");
				colPersonalPersonID = tbl.FindColumn("PersonID");
				colSubdocType = tbl.FindColumn("SubdocType");
				colDocID = tbl.FindColumn("DocID");
				colDbNum = tbl.FindColumn("DbNum");
			}
			else { return; }

			int count = tbl.RowCount;

			long rid;
			Guid? pid;
			PfrSubDocType subdoctype;
			Guid docid;
			bool isOwnDoc;

			DocInfo docinfo;
			RootRec rec;
			foreach (OiDataRow row in tbl.Rows)
			{
				if (fCheckType == CheckType.OnlyCurrent)
				{
					rid = row.GetInt64(colPersonalRecID);
					pid = row.GetNuGuid(colPersonalPersonID);
					subdoctype = (PfrSubDocType)row.GetInt32(colSubdocType);
					// Rows of the current document are always its own, so they get the detailed
					// checks.
					docid = fDoc.ID;
					isOwnDoc = true;
				}
				else if (fCheckType == CheckType.AllCorrs)
				{
					rid = row.GetInt64(colPersonalRecID);
					pid = row.GetNuGuid(colPersonalPersonID);
					subdoctype = (PfrSubDocType)row.GetInt32(colSubdocType);
					docid = row.GetGuid(colDocID);
					string dbnum = row.GetString(colDbNum);
					// Records from other documents still enter the summary but skip the per-person
					// checks.
					isOwnDoc = (docid == fDoc.ID);
				}
				else
				{
					return;
				}

				//проверяем конкретные записи о людях
				if (subdoctype == PfrSubDocType.RsvData2022)
				{
					docinfo = GetDocInfo(docinfos, docid);
					rec = docinfo.DocContext.ReadSubDoc(rid, false) as RootRec;
					// Kept in fRec and registered as the current subdocument so errors raised
					// below are attached to this person.
					fRec = rec;

					//если запись о человеке изменяется корректировкой (актуализируется в корректировке)
					//и сама корректировка проверяется и отображается в списке записей, то записи нужно
					//отображать как получившиеся в результате корректировки, а не в натуральном (старом) виде
					SetCurentSubDoc(rid, pid.Denull(), rec);

					// Recalculated with the owning document's corrections before summing, so
					// totals use the values after correction.
					rec.RecalcOnLoad(false, docinfo.YearDocCorrections);

					// Every loaded record is summed, including other documents' records in
					// AllCorrs mode; the detail checks below are limited to own records.
					AddToSummary3(rec);

					if (isOwnDoc)
					{
						CheckPersonData3(rec);
						CheckFees3(rec);
					}
				}

				// Reset after each row so the next row, or a row of another type, does not inherit
				// this record as context.
				fRec = null;
				UnsetCurrentSubDoc();
			}

			fRec = null;
			UnsetCurrentSubDoc();
		}

		/// <summary>
		/// Получить информацию о документе из кэша
		/// </summary>
		/// <param name="aCache"></param>
		/// <param name="aDocID"></param>
		/// <returns></returns>
		private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
		{
			// A miss (null) triggers a full load; the entry is stored so later rows with the same
			// ID reuse it.
			DocInfo result = aCache.GetValueDef(aDocID);
			if (result == null)
			{
				result = new DocInfo();
				result.DocID = aDocID;
				result.Doc = DocSlot.LoadRecord(aDocID);
				result.DocContext = PfrDocContextProvider.GetDocContext(result.Doc);
				// The context cache is invalidated before this check reads any subdocument through
				// it.
				result.DocContext.InvalidateCache();
				//подберем корректировки
				result.YearDocCorrections = WcfDocQueries.CollectYearCorrections_Solo(result.Doc.Stream.ID, result.Doc.Period.ID, B2DocForms.Rsv.Type_Guid, false, false);
				aCache.Add(aDocID, result);
			}
			return result;
		}

		/// <summary>
		/// Добавить запись о персональных данных в сводку для расчета итогов.
		/// </summary>
		/// <param name="aRec"></param>
		private void AddToSummary3(RootRec aRec)
		{
			CalcRec crec = null;

			//самого себя не суммируем при автокорректировке
			bool self = fIsCorrection && aRec.IsCancelling;
			if (self)
				return;


			// Amounts are added per tariff code with RoundToCents after each addition, e.g. two НР
			// records with Base1 1000.00 and 2000.00 leave Base1 3000.00 under "НР".
			foreach (MainRec mrec in aRec.MainRecs)
			{
				crec = fMainRecs3.GetValueDef(mrec.Code);
				if (crec == null)
				{
					crec = new CalcRec();
					crec.Code = mrec.Code;
					// A null code is stored under the empty-string key.
					fMainRecs3.Add(crec.Code ?? "", crec);
				}

				crec.Fees1 = RoundToCents(crec.Fees1 + mrec.Fees1);
				crec.Fees2 = RoundToCents(crec.Fees2 + mrec.Fees2);
				crec.Fees3 = RoundToCents(crec.Fees3 + mrec.Fees3);

				crec.Base1 = RoundToCents(crec.Base1 + mrec.Base1);
				crec.Base2 = RoundToCents(crec.Base2 + mrec.Base2);
				crec.Base3 = RoundToCents(crec.Base3 + mrec.Base3);

				crec.Civil1 = RoundToCents(crec.Civil1 + mrec.CivilBase1);
				crec.Civil2 = RoundToCents(crec.Civil2 + mrec.CivilBase2);
				crec.Civil3 = RoundToCents(crec.Civil3 + mrec.CivilBase3);

				crec.Tax1 = RoundToCents(crec.Tax1 + mrec.Tax1);
				crec.Tax2 = RoundToCents(crec.Tax2 + mrec.Tax2);
				crec.Tax3 = RoundToCents(crec.Tax3 + mrec.Tax3);
			}

			foreach (AddRec arec in aRec.AddRecs)
			{
				crec = fAddRecs3.GetValueDef(arec.Code);
				if (crec == null)
				{
					crec = new CalcRec();
					crec.Code = arec.Code;
					fAddRecs3.Add(crec.Code ?? "", crec);
				}

				crec.Fees1 = RoundToCents(crec.Fees1 + arec.Fees1);
				crec.Fees2 = RoundToCents(crec.Fees2 + arec.Fees2);
				crec.Fees3 = RoundToCents(crec.Fees3 + arec.Fees3);

				crec.Tax1 = RoundToCents(crec.Tax1 + arec.Tax1);
				crec.Tax2 = RoundToCents(crec.Tax2 + arec.Tax2);
				crec.Tax3 = RoundToCents(crec.Tax3 + arec.Tax3);

				// Counts are per month: a record with Fees1 500 and Fees2 0 raises Count1 only.
				if (arec.Fees1 > 0)
					crec.Count1++;
				if (arec.Fees2 > 0)
					crec.Count2++;
				if (arec.Fees3 > 0)
					crec.Count3++;
			}
		}

		/// <summary>
		/// Проверка персональных данных в Разделе 3 (подраздел 3.2.2).
		/// </summary>
		/// <param name="aRec"></param>
		private void CheckPersonData3(RootRec aRec)
		{
			// Surname and name are required; SNILS and INN are checked without extra flags.
			CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameAndNameRequired);
			CheckSnils(aRec.Snils, EnSnilsCheck.None);
			CheckInn(aRec.Inn, EnInnCheck.None);

			// Missing birth date, citizenship, gender and identity document fields are warnings,
			// so they do not count as errors.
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
		/// Проверка расчетов страховых взносов сотрудника в Разделе 3 (подразделы 3.2.1 и 3.2.2).
		/// </summary>
		/// <param name="aRec"></param>
		private void CheckFees3(RootRec aRec)
		{
			// Month-indexed arrays use slots 1 to 3; slot 0 is unused.
			decimal[] calctax = new decimal[4];
			bool isautocalc;
			decimal tot_base = 0, tot_basepast = 0, tot_tax = 0, tot_taxpast = 0;
			decimal tot_base_cat_22 = 0, tot_taxpast_cat_22 = 0;

			// Each record with a non-zero rate adds a cent of tolerance to the 22% limit check.
			int past_cnt = 0; //сколько раз было применение прошлогоднего тарифа

			// The НР, МС and ОВЭД flags and arrays feed the minimum wage checks after the loop.
			bool isNR = false; //требуется ли МРОТ
			bool isMS = false; //используется ли МС (для МРОТ)
			decimal[] base_for_mrot = new decimal[4];
			bool[] is_ms = new bool[4];
			bool[] is_proper_ms = new bool[4];

			bool isOVED = false; //используется ли ОВЭД (для МРОТ)
			bool[] is_oved = new bool[4];
			bool[] is_proper_oved = new bool[4];

			PfrRatesDicts.MainTariffInfo mti;
			PfrRatesDicts.AddTariffInfo ati;
			decimal rate;

			//в корректировочном документе аннулирующем документ ничего не проверяем
			bool self = fIsCorrection && aRec.IsCancelling;
			// A cancelling record in a correction is not checked at all.
			if (self)
				return;

			#region 3.2.1
			foreach (MainRec mrec in aRec.MainRecs)
			{
				isautocalc = false;
				// The tariff is looked up for the actual year; its lower rate drives both the
				// recalculation and the 22% conversion.
				mti = PfrRatesDicts.GetMainTariff(mrec.Code, fActualYear);
				rate = mti.LowRate; //именно нижнуюю ставку

				// An unknown or empty code gives a warning and skips the recalculation, so no
				// per-month tax comparison is made for it.
				if (mti.IsAbsent)
				{
					if (Stuff.IsNullOrEmpty(mrec.Code))
						AddError(ErrorLevel.Warning, "В одной из записей не указан код тарифа.", Place321(), null);
					else
						AddError(ErrorLevel.Warning, "Неправильный или не действующий в отчетном периоде код основного тарифа (" + mrec.Code + ").");
				}
				else if (!aRec.AutoCalc)
				{
					// Monthly taxes are recomputed from the three bases plus BasePast at the lower
					// rate; the comparison flag is set only on this path.
					PfrUtils.CalculateMonthCharges(mrec.Base1, mrec.Base2, mrec.Base3, mrec.BasePast, rate,
						out calctax[1], out calctax[2], out calctax[3]);
					isautocalc = true;
				}

				// Negative fees, base or tax in any month are errors, independent of whether a
				// recomputation happened.
				for (int i = 1; i <= 3; i++)
				{
					if (mrec.GetFees(i) < 0)
						AddError(ErrorLevel.Error, "Сумма выплат и иных вознаграждений (стр.140) должна быть неотрицательной.", Place321(mrec, i));
					if (mrec.GetBase(i) < 0)
						AddError(ErrorLevel.Error, "База для исчисления СВ (стр.150) должна быть неотрицательной.", Place321(mrec, i));
					if (mrec.GetTax(i) < 0)
						AddError(ErrorLevel.Error, "Сумма исчисленных страховых взносов (стр.170) должна быть неотрицательной.", Place321(mrec, i));

					// A 0.005 tolerance means a one-cent mismatch fails, e.g. computed 2200.00
					// against 2200.01 in the document.
					if (isautocalc && Math.Abs(calctax[i] - mrec.GetTax(i)) > 0.005m)
						AddError(ErrorLevel.Error,
							"Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.170) = база в пределах..., всего (стр.150) * тариф (умножение нарастающим итогом). " +
							"Должно быть: " + Stuff.FineMoneyString(mrec.GetBase(i)) + " * " + (rate * 100).ToString() + "% = " + Stuff.FineMoneyString(calctax[i]) +
							". Значение в документе: " + mrec.GetTax(i) + ".",
							Place321(mrec, i));
				}

				// Year totals across all main tariff codes, including amounts carried from earlier
				// periods.
				tot_base += mrec.Base1 + mrec.Base2 + mrec.Base3;
				tot_basepast += mrec.BasePast;
				tot_tax += mrec.Tax1 + mrec.Tax2 + mrec.Tax3;
				tot_taxpast += mrec.TaxPast;

				//суммируем за один месяц <=2 категорий, при этом кат. 22 есть только в одной из них (уверены в целостности документа)
				if (rate == 0.22m)
				{
					// At the 22% rate the record's taxes go into tot_base_cat_22 unchanged.
					tot_base_cat_22 = RoundToCents(tot_base_cat_22 + mrec.Tax1 + mrec.Tax2 + mrec.Tax3);
					tot_taxpast_cat_22 = RoundToCents(tot_taxpast_cat_22 + mrec.TaxPast);
				}
				else if (rate > 0.0001m)
				{
					// Other rates are scaled to a 22% equivalent: a tax of 1000 at rate 0.10 adds
					// 1000 * 0.22 / 0.10 = 2200.
					tot_base_cat_22 = RoundToCents(tot_base_cat_22 + (mrec.Tax1 + mrec.Tax2 + mrec.Tax3) * 0.22m / rate);
					tot_taxpast_cat_22 = RoundToCents(tot_taxpast_cat_22 + mrec.TaxPast * 0.22m / rate);
				}
				else
				{
					// A zero (or near-zero) rate adds nothing to the 22% totals.
					tot_base_cat_22 = RoundToCents(tot_base_cat_22);
					tot_taxpast_cat_22 = RoundToCents(tot_taxpast_cat_22);
				}

				// A record counts here only when its rate is above 0.0001.
				if (rate > 0.0001m) past_cnt++;


				// НР-group bases are added per month. МС and ОВЭД flags are assigned rather than
				// combined, so a later record of the same group replaces the earlier flags.
				switch (mrec.Code)
				{
					case "НР":
					case "ВЖНР":
					case "ВПНР":
						isNR = true;
						base_for_mrot[1] += mrec.Base1;
						base_for_mrot[2] += mrec.Base2;
						base_for_mrot[3] += mrec.Base3;
						break;
					case "МС":
					case "ВЖМС":
					case "ВПМС":
						isMS = true;
						is_ms[1] = mrec.Fees1 > 0;
						is_ms[2] = mrec.Fees2 > 0;
						is_ms[3] = mrec.Fees3 > 0;
						is_proper_ms[1] = mrec.Base1 > 0;
						is_proper_ms[2] = mrec.Base2 > 0;
						is_proper_ms[3] = mrec.Base3 > 0;
						break;
					case "ОВЭД":
					case "ВЖОВ":
					case "ВПОВ":
						isOVED = true;
						is_oved[1] = mrec.Fees1 > 0;
						is_oved[2] = mrec.Fees2 > 0;
						is_oved[3] = mrec.Fees3 > 0;
						is_proper_oved[1] = mrec.Base1 > 0;
						is_proper_oved[2] = mrec.Base2 > 0;
						is_proper_oved[3] = mrec.Base3 > 0;
						break;
				}
			}
			#endregion

			#region 3.2.2

			//проверим №2 п.9 (суммарная база в течение года)
			decimal maxbase = PfrRatesDicts.GetPfrImcomeLimit(fActualYear);
			// The combined base, current months plus BasePast, may exceed the yearly limit by at
			// most 0.005.
			if (tot_base + tot_basepast > maxbase + 0.005m)
				AddError(ErrorLevel.Error, "База для исчислений взносов ОПС в пределах предельной величины по всем категориям с начала года (" + Stuff.FineMoneyString(tot_base + tot_basepast) + ") превышает предельную величину (" + Stuff.FineMoneyString(maxbase) + ").", Place321());

			//проверим №3 пункта 9 (суммарная сумма начислений в течение года)
			decimal maxtax_cat22 = Math.Round(maxbase * 0.22m);
			// The limit is the yearly base times 22%, rounded to whole units by Math.Round (ties
			// to even). The allowed excess is 0.005 plus 0.01 per counted record, e.g. 0.035 with
			// three records.
			if (tot_base_cat_22 + tot_taxpast_cat_22 > maxtax_cat22 + 0.01m * past_cnt + 0.005m)
				AddError(ErrorLevel.Error,
					"Сумма исчисленных страховых взносов по всем категориям с начала года * 22% / ставку тарифа (" + Stuff.FineMoneyString(tot_base_cat_22 + tot_taxpast_cat_22) +
						") превышает предельную величину (" + Stuff.FineMoneyString(maxtax_cat22) + ").",
					Place321());

			//проверим №5 пункта 9 (по категориям МС/...)
			if (isMS)
			{
				// An МС-group record requires an НР-group record in the same person's data.
				if (!isNR)
					AddError(ErrorLevel.Error, "Если указана категория МС (ВЖМС, ВПМС), то в этом же месяце должна быть указана категория НР (ВЖНР, ВПНР).", Place321());
				else //isNR == true
				{
					for (int i = 1; i <= 3; i++)
					{
						// Applies only in months where the МС record has both positive fees and
						// positive base; the НР-group base must then equal fMrot within 0.005.
						// E.g. an НР base one rouble below fMrot in month 2 gives an error for
						// month 2.
						if (is_ms[i] && is_proper_ms[i] && Math.Abs(base_for_mrot[i] - fMrot) > 0.005m)
							AddError(ErrorLevel.Error, "Если указана категория МС (ВЖМС, ВПМС), то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна " +
								Stuff.FineMoneyString(fMrot) + " руб. (МРОТ). Имеющаяся сумма равна " + Stuff.FineMoneyString(base_for_mrot[i]) + " руб.",
								Place321(i));
					}
				}
			}

			//проверим №5 пункта 9 (по категориям ОВЭД/...)
			if (isOVED)
			{
				// Same rule as for МС, applied to the ОВЭД group.
				if (!isNR)
					AddError(ErrorLevel.Error, "Если указана категория ОВЭД (ВЖОВ, ВПОВ), то в этом же месяце должна быть указана категория НР (ВЖНР, ВПНР).", Place321());
				else //isNR == true
				{
					for (int i = 1; i <= 3; i++)
					{
						// Month-by-month НР base check against fMrot, triggered by positive ОВЭД
						// fees and base.
						if (is_oved[i] && is_proper_oved[i] && Math.Abs(base_for_mrot[i] - fMrot) > 0.005m)
							AddError(ErrorLevel.Error, "Если указана категория ОВЭД (ВЖОВ, ВПОВ), то в этом же месяце в категории НР (ВЖНР, ВПНР) сумма в стр. 150 должна быть равна " +
								Stuff.FineMoneyString(fMrot) + " руб. (МРОТ). Имеющаяся сумма равна " + Stuff.FineMoneyString(base_for_mrot[i]) + " руб.",
								Place321(i));
					}
				}
			}
			#endregion

			#region 3.2.2
			//проверим соответствие кода тарифа и тарифного значения
			foreach (AddRec arec in aRec.AddRecs)
			{
				// The flag is reset per record so one record's recomputation is not compared
				// against the next record.
				isautocalc = false;

				// Additional tariffs have a single rate for the actual year.
				ati = PfrRatesDicts.GetAddTariff(arec.Code, fActualYear);
				rate = ati.Rate;

				if (ati.IsAbsent)
				{
					if (Stuff.IsNullOrEmpty(arec.Code))
						AddError(ErrorLevel.Warning, "В одной из записей не указан код тарифа.", Place322(), null);
					else
						AddError(ErrorLevel.Warning, "Неправильный или не действующий в отчетном периоде код дополнительного тарифа (" + arec.Code + ").");
				}
				else if (!aRec.AutoCalc)
				{
					// Unlike main tariffs, the recomputation uses fees and FeesPast rather than a
					// base.
					PfrUtils.CalculateMonthCharges(arec.Fees1, arec.Fees2, arec.Fees3, arec.FeesPast, rate,
						out calctax[1], out calctax[2], out calctax[3]);
					isautocalc = true;
				}

				for (int i = 1; i <= 3; i++)
				{
					// Same 0.005 tolerance as for main tariffs.
					if (isautocalc && Math.Abs(calctax[i] - arec.GetTax(i)) > 0.005m)
						AddError(ErrorLevel.Error,
							"Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.200) = сумма выплат... (стр.210) * тариф (умножение нарастающим итогом). " +
							"Должно быть: " + Stuff.FineMoneyString(arec.GetFees(i)) + " * " + (rate * 100).ToString() + "% = " + Stuff.FineMoneyString(calctax[i]) +
							". Значение в документе: " + Stuff.FineMoneyString(arec.GetTax(i)) + ".",
							Place322(arec, i));
				}
			}
			#endregion
		}

		/// <summary>
		/// Проверить разделы 1.1, 1.2 и до 1.3.....
		/// </summary>
		private void CheckSections12()
		{
			// Called before either comparison reads fKpr.
			EnsureKprPartLoaded();

			// Both comparisons use the summaries filled by CheckPersonalRecords.
			CheckSections12_11_12();
			CheckSections12_13();
		}

		private void CheckSections12_11_12()
		{
			int sheetscnt;
			int col = 0;
			decimal kprfees = 0;
			decimal trpfees = 0;
		
			// A primary document is always compared; a correction only in AllCorrs mode.
			bool isCorr = !fIsCorrection || fCheckType == CheckType.AllCorrs;

			// Each sheet of part 1 is compared against the summary codes that match its tariff
			// code; sheets with no code are skipped.
			sheetscnt = fKpr.GetSheetsCount(1);
			for (int i = 0; i < sheetscnt; i++)
			{
				string tariffCodeDoc = fKpr.GetString("010000100002", i);

				if (!Stuff.IsNullOrEmpty(tariffCodeDoc))
				{
					decimal minRate;
					decimal maxRate;
					// Получим ставку тарифа, соответствующую коду из листа кпр
					RsvCalcCommon.GetRsvRateValueByTariffCode2022(tariffCodeDoc, fActualYear, out minRate, out maxRate);


					if (isCorr)
					{
						decimal[] sumBySheetFees = new decimal[4];
						decimal[] sumBySheetBase = new decimal[4];
						decimal[] sumBySheetTaxes = new decimal[4];

						//i-ый лист КПР содержит данные по категории с кодом tariffCodeDoc
						//суммируем соответствующие записи для проверки
						foreach (CalcRec crec in this.fMainRecs3.Values)
						{
							// A summary code matches the sheet when the result of
							// ConvertMainRateToRateCode2022 for it contains the sheet's code, so
							// several codes may add into one sheet.
							if (RsvCalcCommon.ConvertMainRateToRateCode2022(crec.Code, fActualYear).Contains(tariffCodeDoc))
							{
								sumBySheetFees[1] += crec.Fees1;
								sumBySheetFees[2] += crec.Fees2;
								sumBySheetFees[3] += crec.Fees3;
								sumBySheetBase[1] += crec.Base1;
								sumBySheetBase[2] += crec.Base2;
								sumBySheetBase[3] += crec.Base3;
								sumBySheetTaxes[1] += crec.Tax1;
								sumBySheetTaxes[2] += crec.Tax2;
								sumBySheetTaxes[3] += crec.Tax3;
							}
						}

						//проверка страховых взносов (подр 1-3)
						for (int m = 1; m <= 3; m++)
						{

							// Months 1 to 3 map to columns 5 to 7.
							col = m + 4;
							// Summed taxes for the matching codes are compared with this cell
							// within 0.005; a mismatch is a warning.
							kprfees = fKpr.GetMoney(1, 16, col, i, 0, 0m);
							trpfees = sumBySheetTaxes[m];
							if (Math.Abs(trpfees - kprfees) > 0.005m)
							{
								AddStdErrorSum(
									Place11(),
									ErrorLevel.Warning,
									"Сумма страховых взносов за " + m.ToString() +
										"-й месяц согласно разделу 3 (" + Stuff.FineMoneyString(trpfees) +
										") не совпадает с указанной (" + Stuff.FineMoneyString(kprfees) + ").",
									Place1Sheet(i, tariffCodeDoc),
									"061",
									"0.1." + m.ToString(), trpfees, "=", kprfees);
							}
						}

						//проверка выплат и вознаграждений (подр 1-3)
						for (int m = 1; m <= 3; m++)
						{
							col = m + 4;
							// Summed fees for the matching codes are compared with this cell for
							// the same month.
							kprfees = fKpr.GetMoney(1, 9, col, i, 0, 0m);
							trpfees = sumBySheetFees[m];
							if (Math.Abs(trpfees - kprfees) > 0.005m)
							{
								AddStdErrorSum(
									Place11(),
									ErrorLevel.Warning,
									"Сумма выплат и вознаграждений за " + m.ToString() +
										"-й месяц согласно разделу 3 стр.140 (" + Stuff.FineMoneyString(trpfees) +
										") не совпадает с указанной (" + Stuff.FineMoneyString(kprfees) + ").",
									Place1Sheet(i, tariffCodeDoc),
									"030",
									null, trpfees, "=", kprfees);
							}
						}
						// 13 Контрольные соотношения для кода, указанного в подразделе 1.1, гр. 2 р. 1, и кодов тарифов подразделов 1.2.1, 1.2.2 р. 1 (определяется по сумме для каждого месяца по всем категориям застрахованных лиц)

						for (int m = 1; m <= 3; m++)
						{
							col = m + 4;
							kprfees = fKpr.GetMoney(1, 11, col, i, 0, 0m);
							decimal kprfees051 = fKpr.GetMoney(1, 13, col, i, 0, 0m);
							// The summed base must equal the difference of two cells, e.g.
							// 10000.00 and 500.00 require a summed base of 9500.00.
							if (Math.Abs(sumBySheetBase[m] - (kprfees - kprfees051)) > 0.005m)
							{
								AddStdErrorSum(
									Place11(),
									ErrorLevel.Warning,
									"Для " + m.ToString() + "-го месяца не соблюдается контрольное соотношение: " +
										"Сумма (гр.2 (3, 4) стр.050 - гр.2 (3, 4) стр.051) = Сумма стр.150 р.3. " +
										"Сумма стр.150 р.3 = " + Stuff.FineMoneyString(sumBySheetBase[m]) +
										"; стр.050 - стр.051 = " + Stuff.FineMoneyString(kprfees) + " - " +
										Stuff.FineMoneyString(kprfees051) + " = " + Stuff.FineMoneyString(kprfees - kprfees051) + ".",
									Place1Sheet(i, tariffCodeDoc),
									"050, 051",
									"1." + (295 + m - 1).ToString(), sumBySheetBase[m], "=",
									kprfees - kprfees051);
							}
						}
					}
				}
			}

			if (isCorr)
			{
				// Grand total of fees over all main codes, compared with the same cell summed over
				// all sheets and columns 5 to 7.
				trpfees = RoundToCents(fMainRecs3.Values.Sum(x => x.Fees1 + x.Fees2 + x.Fees3));
				kprfees = 0;
				for (int i = 0; i < sheetscnt; i++)
				{
					// Sheets with an empty tariff code are included in this total.
					kprfees += fKpr.GetMoney(1, 9, 5, i, 0, 0m) + fKpr.GetMoney(1, 9, 6, i, 0, 0m) + fKpr.GetMoney(1, 9, 7, i, 0, 0m);
				}
				kprfees = RoundToCents(kprfees);

				if (Math.Abs(trpfees - kprfees) > 0.005m)
				{
					AddStdErrorSum(Place11(), ErrorLevel.Warning, "Не соблюдается контрольное соотношение: " +
						"Подраздел 1.1 Сумма по всем значениям ст. 030 гр. (2+3+4) = Сумма ст. 140 (1+2+3 месяц) р. 3 СВ. Сумма по р. 1.1: " + Stuff.FineMoneyString(kprfees) +
						", сумма по р.3: " + Stuff.FineMoneyString(trpfees) + ".", null, "030", "1.311", kprfees, "=", trpfees);
				}
			}

		}

		private void CheckSections12_13()
		{
			// Same gate as in CheckSections12_11_12.
			bool isCorr = !fIsCorrection || fCheckType == CheckType.AllCorrs;

			decimal[] sumBySheetFees3 = new decimal[4];
			decimal[] sumBySheetFees4 = new decimal[4];
			decimal[] sumBySheetFees5 = new decimal[4];
			decimal[] sumBySheetFees6 = new decimal[4];
			decimal[] sumBySheetFees7 = new decimal[4];
			decimal[] sumBySheetTax1 = new decimal[4];


			if (isCorr)
			{
				// Sheets of part 2 and part 4 are totalled per month by fixed cell addresses, one
				// address per month.
				var table020Count = fKpr.GetSheetsCount(2);

				for (var i = 0; i < table020Count; i++)
				{
					sumBySheetFees3[1] += fKpr.GetMoney("020000900005", i, 0);
					sumBySheetFees3[2] += fKpr.GetMoney("020000900006", i, 0);
					sumBySheetFees3[3] += fKpr.GetMoney("020000900007", i, 0);

					sumBySheetFees5[1] += fKpr.GetMoney("020001000005", i, 0);
					sumBySheetFees5[2] += fKpr.GetMoney("020001000006", i, 0);
					sumBySheetFees5[3] += fKpr.GetMoney("020001000007", i, 0);
				}

				var table040Count = fKpr.GetSheetsCount(4);

				for (var i = 0; i < table040Count; i++)
				{
					sumBySheetFees4[1] += fKpr.GetMoney("040000900005", i, 0);
					sumBySheetFees4[2] += fKpr.GetMoney("040000900006", i, 0);
					sumBySheetFees4[3] += fKpr.GetMoney("040000900007", i, 0);

					sumBySheetFees6[1] += fKpr.GetMoney("040001100005", i, 0);
					sumBySheetFees6[2] += fKpr.GetMoney("040001100006", i, 0);
					sumBySheetFees6[3] += fKpr.GetMoney("040001100007", i, 0);
				}

				// Fees and taxes of all additional tariff codes are summed per month.
				foreach (var fAddRec in this.fAddRecs3.Values)
				{
					sumBySheetFees7[1] += fAddRec.Fees1;
					sumBySheetFees7[2] += fAddRec.Fees2;
					sumBySheetFees7[3] += fAddRec.Fees3;

					sumBySheetTax1[1] += fAddRec.Tax1;
					sumBySheetTax1[2] += fAddRec.Tax2;
					sumBySheetTax1[3] += fAddRec.Tax3;
				}

				for (int m = 1; m <= 3; m++)
				{
					// A 0.015 tolerance is wider than elsewhere, e.g. part sums 1000.00 + 500.00
					// against 1500.01 passes.
					if (Math.Abs(sumBySheetFees3[m] + sumBySheetFees4[m] - sumBySheetFees7[m]) > 0.015m)
					{
						AddStdErrorSum(Place13(), ErrorLevel.Error, "Для " + m.ToString() +
																		"-го месяца не соблюдается контрольное соотношение: " +
																		"(сумма по строкам 040 (гр.2, 3, 4) всех листов подраздела 1.3.1) + " +
																		"(сумма по строкам 040 (гр.2, 3, 4) всех листов подраздела 1.3.2) = " +
																		"Сумма выплат и вознаграждений (стр.200) (1, 2, 3 месяц) из Раздела 3.2.2. " +
																		"В указанном месяце сумма по строкам 040 1.3.1 = " + Stuff.FineMoneyString(sumBySheetFees3[m]) +
																		", по строкам 040 1.3.2 = " + Stuff.FineMoneyString(sumBySheetFees4[m]) +
																		", что в сумме = " + Stuff.FineMoneyString(RoundToCents(sumBySheetFees3[m] + sumBySheetFees4[m])) +
																		"; сумма по строкам 200 3.2.2 = " + Stuff.FineMoneyString(sumBySheetFees7[m]) +
																		".", null, "040", "1." + (298 + m).ToString(), sumBySheetFees3[m] + sumBySheetFees4[m], "=",
																sumBySheetFees7[m]);
					}
				}

				for (int m = 1; m <= 3; m++)
				{
					// The other pair of part 2 and part 4 totals must match the summed additional
					// taxes within the same tolerance.
					if (Math.Abs(sumBySheetFees5[m] + sumBySheetFees6[m] - sumBySheetTax1[m]) > 0.015m)
					{
						AddStdErrorSum(Place13(), ErrorLevel.Error, "Для " + m.ToString() +
																	   "-го месяца не соблюдается контрольное соотношение: " +
																	   "(сумма по строкам 050 (гр.2, 3, 4) всех листов подраздела 1.3.1) + " +
																	   "(сумма по строкам 050 (гр.2, 3, 4) всех листов подраздела 1.3.2) = " +
																	   "Сумма выплат и вознаграждений (стр.210) (1, 2, 3 месяц) из Раздела 3.2.2. " +
																	   "В указанном месяце сумма по строкам 050 1.3.1 = " + Stuff.FineMoneyString(sumBySheetFees5[m]) +
																	   ", по строкам 050 1.3.2 = " + Stuff.FineMoneyString(sumBySheetFees6[m]) +
																	   ", что в сумме = " + Stuff.FineMoneyString(RoundToCents(sumBySheetFees5[m] + sumBySheetFees6[m])) +
																	   "; сумма по строкам 210 3.2.2 = " + Stuff.FineMoneyString(sumBySheetTax1[m]) +
																	   ".", null, "050", "0.2." + m.ToString(), sumBySheetFees5[m] + sumBySheetFees6[m], "=",
																sumBySheetTax1[m]);
					}
				}
			}
		}

		//строки 140-150-170
		private string Place321()
		{
			// Location text for section 3.2.1 messages; overloads add the category code and month.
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

		private string Place321(int aMonth)
		{
			return "Раздел 3.2.1, " + aMonth.ToString() + "-й месяц";
		}

		//строки 200-210
		private string Place322()
		{
			// Location text for section 3.2.2 messages; overloads add the tariff code and month.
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

		/// <summary>
		/// Location used for the part 1 sheet comparisons.
		/// </summary>
		private string Place11()
		{
			return "Приложение 1 Подраздел 1.1, 1.2 Раздела 1";
		}

		/// <summary>
		/// Location used for the part 2 and part 4 totals comparisons.
		/// </summary>
		private string Place13()
		{
			return "Приложение 1 Подраздел 1.3.1 Раздела 1";
		}

		private string Place132()
		{
			return "Приложение 1 Подраздел 1.3.2 Раздела 1";
		}

		private string Place1Sheet(int aSheetIndex, string aCode = null)
		{
			if (Stuff.IsNullOrEmpty(aCode))
			{
				// The sheet index is zero-based and shown one-based, e.g. index 2 gives "3", or "3
				// (код X)" when a code X is given.
				return (aSheetIndex + 1).ToString();
			}
			else
			{
				return (aSheetIndex + 1) + " (код " + aCode + ")";
			}
		}
	}
}
