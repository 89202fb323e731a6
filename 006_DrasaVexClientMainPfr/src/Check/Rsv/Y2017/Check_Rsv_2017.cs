/*
 * Validates a three-month insurance-contribution report document. DoChecking fixes the reporting
 * month from the period, then CheckPersonalRecords reads each person subdocument. It checks the
 * current document's people and adds every record to per-tariff-code totals in fMainRecs3 and
 * fAddRecs3. CheckSections12 then compares those totals month by month with the summary cells of
 * subsections 1.1 and 1.3 read from fKpr. CheckPersonalRecords must run first, because the section
 * checks read only the dictionaries it fills. Findings go through AddError and AddStdErrorSum,
 * with location text built by the Place helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Enums;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2017
{
	/// <summary>
	/// DoChecking is the entry point. The fields below hold state for one run, and the personal
	/// pass must fill them before the section comparisons read them.
	/// </summary>
	internal class Check_Rsv_2017 : PfrCheckBase
	{
		/// <summary>
		/// Selects which subdocuments are read. OnlyCurrent reads this document's own subdocuments.
		/// AllCorrs also pulls in the actual subdocuments of related documents, and it turns the
		/// section comparisons on even for a correction.
		/// </summary>
		private CheckType     fCheckType = CheckType.OnlyCurrent;

		/// <summary>
		/// Holds the subdocument being checked inside the CheckPersonalRecords loop and is reset to
		/// null after each row.
		/// </summary>
		private RootRec       fRec;
		private RootRec       fOptRec;
		/// <summary>
		/// True when CorrectionNumber is above zero. With OnlyCurrent this switches off every
		/// section 1 comparison, since checkPolicy becomes false.
		/// </summary>
		private bool          fIsCorrection;

		private DocSlot       fPrevDoc;
		private IKprCellsStorage  fPrevKpr;

		/// <summary>
		/// Keyed by main tariff category code, summed over all persons read; a null code is stored
		/// under the empty string. Only CheckSections12_11_12 reads it.
		/// </summary>
		private Dictionary<string, CalcRec> fMainRecs3 = new Dictionary<string, CalcRec>();
		/// <summary>
		/// Same accumulation for additional tariff codes. It also counts per month the records
		/// whose fees are positive.
		/// </summary>
		private Dictionary<string, CalcRec> fAddRecs3  = new Dictionary<string, CalcRec>();

		private int           fMainKprFeesCount;
		private string        fOneMainRate;

		private List<CalcRec> fRecs112;
		private List<CalcRec> fRecs131;
		private List<CalcRec> fRecs132;

		protected override void DoChecking()
		{
			fProgressBlock.SetAppearance(true, 1, 0);
			fProgressBlock.StopEnabled = true;
			fProgressBlock.Position = 0;

			// Without a begin date the period cannot be fixed, so CriticalError aborts the check
			// before any subdocument is read.
			if(Stuff.IsNullOrEmpty(fDoc.Period.BeginDate))
			{
				throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");
			}

			fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2017) as RootRec;
			fIsCorrection = fDoc.CorrectionNumber > 0;

			// Every actual-period field comes from the period's end month. For example, an end
			// date in month 9 gives fActualBeg on day 1 of month 9 and fActualEnd at that month's
			// end. fActualYear also selects the tariff and limit tables used later.
			fCorrYear = fDoc.Period.Year;
			fCorrMonth = fDoc.Period.EndDate.Denull().Month;
			fActualDate = new DateTime(fCorrYear, fCorrMonth, 1);
			fActualYear = fCorrYear;
			fActualMonth = fCorrMonth;
			fActualBeg = new DateTime(fCorrYear, fCorrMonth, 1);
			fActualEnd = Stuff.EndOfMonth(fCorrYear, fCorrMonth);

			InitInnSnilsUniqueChecking();

			// Must come before CheckSections12, because it clears and refills fMainRecs3 and
			// fAddRecs3, which the section checks compare against.
			CheckPersonalRecords();

			CheckSections12();
		}

		#region CheckSections12

		private void CheckSections12()
		{
			// fKpr sheets are read only after this call, so both subsection checks below depend on
			// it.
			EnsureKprPartLoaded();

			CheckSections12_11_12();

			CheckSections12_13();
		}

		#region section 1.1

		/// <summary>
		/// Each S1 sheet carries one tariff code. For that sheet it sums the main-category totals
		/// whose converted code contains the sheet's code, then compares tax, fees and base for
		/// months 1 to 3 with the sheet's cells. A difference above half a cent is reported. Last,
		/// it compares the all-category fee total with the column 4 fees summed over all sheets.
		/// </summary>
		private void CheckSections12_11_12()
		{
			int i = 0;
			decimal a4 = 0, a5 = 0, a6 = 0;
			decimal kpr1 = 0;

			// Section comparisons run for a primary report, or for any report when all corrections
			// were read; otherwise the totals would not cover the whole reporting year.
			bool checkPolicy = !fIsCorrection || fCheckType == CheckType.AllCorrs;

			// помесячно
			var count = fKpr.GetSheetsCount(KprCellsStorageSections.S1);
			for(int m = 0; m < count; m++)
			{
				string code = KprCellsStorageEx.GetString(fKpr, "010000100002", m);
				// A sheet with no tariff code cannot be matched to categories and is skipped.
				if(Stuff.IsNullOrEmpty(code)) continue;

				RsvCalcCommon.GetRsvRateValueByTariffCode2017(code, fActualYear, out decimal mainRate, out decimal addRate);

				if(checkPolicy)
				{
					// Index 0 is left unused so that indexes 1 to 3 match the month numbers used
					// by CalcRec and by the loops below.
					decimal[] fees3 = new decimal[4];  // category | monthly fees
					decimal[] base3 = new decimal[4];  // category | monthly base
					decimal[] tax3  = new decimal[4];  // category | monthly tax

					foreach(var calcRec in fMainRecs3.Values)
					{
						// A category's totals go to every sheet whose code appears in the
						// converted result. A category whose code matches no sheet is left out of
						// the monthly checks but still counts in the final total.
						if(RsvCalcCommon.ConvertMainRateToRateCode2017(calcRec.Code, fActualYear).Contains(code))
						{
							fees3[1] += calcRec.Fees1;
							fees3[2] += calcRec.Fees2;
							fees3[3] += calcRec.Fees3;
							base3[1] += calcRec.Base1;
							base3[2] += calcRec.Base2;
							base3[3] += calcRec.Base3;
							tax3[1] += calcRec.Tax1;
							tax3[2] += calcRec.Tax2;
							tax3[3] += calcRec.Tax3;
						}
					}

					for(int _i = 1; _i <= 3; _i++)
					{
						// Months 1 to 3 sit in cell columns 5 to 7. For example, _i = 2 reads
						// column 6 of row 16 on sheet m.
						i = _i + 4;
						a5 = KprCellsStorageEx.GetMoney(fKpr, KprCellsStorageSections.S1, 16, i, m, 0);

						if(Math.Abs(tax3[_i] - a5) > 0.005m)
						{
							AddStdErrorSum(Place11(), ErrorLevel.Error,
								"Сумма страховых взносов за " + _i + "-й месяц согласно разделу 3 (" + Stuff.FineMoneyString(tax3[_i]) + ") не совпадает с указанной (" + Stuff.FineMoneyString(a5) + ").",
								Place1Sheet(m, code), "061", "0.1." + _i, tax3[_i], "=", a5);
						}
					}


					for(int _i = 1; _i <= 3; _i++)
					{
						i = _i + 4;
						a4 = KprCellsStorageEx.GetMoney(fKpr, KprCellsStorageSections.S1, 9, i, m, 0);

						if(Math.Abs(fees3[_i] - a4) > 0.005m)
						{
							AddStdErrorSum(Place11(), ErrorLevel.Error,
								"Сумма выплат и вознаграждений за " + _i + "-й месяц согласно разделу 3 стр.210 (" + Stuff.FineMoneyString(fees3[_i]) + ") не совпадает с указанной (" + Stuff.FineMoneyString(a4) + ").",
								Place1Sheet(m, code), "030", null, fees3[_i], "=", a4);
						}
					}


					for(int _i = 1; _i <= 3; _i++)
					{
						i = _i + 4;
						a4 = KprCellsStorageEx.GetMoney(fKpr, KprCellsStorageSections.S1, 11, i, m, 0);
						a6 = KprCellsStorageEx.GetMoney(fKpr, KprCellsStorageSections.S1, 13, i, m, 0);

						// The base must equal row 11 minus row 13. For example, 100000 in row 11
						// and 20000 in row 13 require a section 3 base of 80000 for that month.
						if(Math.Abs(base3[_i] - (a4 - a6)) > 0.005m)
						{
							AddStdErrorSum(Place11(), ErrorLevel.Error,
								"Для " + _i + "-го месяца не соблюдается контрольное соотношение: Сумма (гр.3 (4, 5) стр.050 - гр.3 (4, 5) стр.051) = Сумма стр.220 р.3. Сумма стр.220 р.3 = " + Stuff.FineMoneyString(base3[_i]) + "; стр.050 - стр.051 = " + Stuff.FineMoneyString(a4) + " - " + Stuff.FineMoneyString(a6) + " = " + Stuff.FineMoneyString(a4 - a6) + ".",
								Place1Sheet(m, code), "050, 051", "1." + (295 + _i - 1), base3[_i], "=", a4 - a6);
						}
					}
				}
			}

			// итого
			if(checkPolicy)
			{
				// Sums fees of all months and all categories, with no filter by code. Both sides
				// are rounded to cents before the half-cent comparison.
				kpr1 = RoundToCents(fMainRecs3.Values.Sum(x => x.Fees1 + x.Fees2 + x.Fees3));

				a4 = 0;
				count = fKpr.GetSheetsCount(KprCellsStorageSections.S1);
				for(int m = 0; m < count; m++)
					a4 += KprCellsStorageEx.GetMoney(fKpr, KprCellsStorageSections.S1, 9, 4, m, 0);
				a4 = RoundToCents(a4);

				if(Math.Abs(kpr1 - a4) > 0.005m)
				{
					AddStdErrorSum(Place11(), ErrorLevel.Error, "Не соблюдается контрольное соотношение: Подраздел 1.1 Сумма по всем значениям поля 001 гр. 2 ст. 030 = Сумма гр. 1 ст. 250 р. 3 СВ. Сумма по р. 1.1: " + Stuff.FineMoneyString(a4) + ", сумма по р.3: " + Stuff.FineMoneyString(kpr1) + ".", null, "030", "1.311", a4, "=", kpr1);
				}
			}
		}
		#endregion

		#region section 1.3

		/// <summary>
		/// Adds up per month the cells of every S2 and S4 sheet, then checks that their combined
		/// fees and combined tax each equal the additional-tariff totals from the personal pass.
		/// Mismatches are warnings, not errors.
		/// </summary>
		private void CheckSections12_13()
		{
			bool checkPolicy = !fIsCorrection || fCheckType == CheckType.AllCorrs;
			// kpr1 and kpr3 collect the fee cells of S2 and S4, and kpr2 and kpr4 collect the tax
			// cells. As elsewhere, index 0 is unused.
			decimal[] kpr1  = new decimal[4];  // number | fees sum
			decimal[] kpr2  = new decimal[4];  // number | tax sum
			decimal[] kpr3  = new decimal[4];  // number | fees sum
			decimal[] kpr4  = new decimal[4];  // number | tax sum
			decimal[] group = new decimal[4];  // number | tax sum
			decimal[] data  = new decimal[4];  // number | fees sum

			if(checkPolicy)
			{
				int count = fKpr.GetSheetsCount(KprCellsStorageSections.S2);
				for(int m = 0; m < count; m++)
				{
					kpr1[1] += KprCellsStorageEx.GetMoney(fKpr, "020000900005", m);
					kpr1[2] += KprCellsStorageEx.GetMoney(fKpr, "020000900006", m);
					kpr1[3] += KprCellsStorageEx.GetMoney(fKpr, "020000900007", m);

					kpr2[1] += KprCellsStorageEx.GetMoney(fKpr, "020001000005", m);
					kpr2[2] += KprCellsStorageEx.GetMoney(fKpr, "020001000006", m);
					kpr2[3] += KprCellsStorageEx.GetMoney(fKpr, "020001000007", m);
				}

				count = fKpr.GetSheetsCount(KprCellsStorageSections.S4);
				for(int m = 0; m < count; m++)
				{
					kpr3[1] += KprCellsStorageEx.GetMoney(fKpr, "040000900005", m);
					kpr3[2] += KprCellsStorageEx.GetMoney(fKpr, "040000900006", m);
					kpr3[3] += KprCellsStorageEx.GetMoney(fKpr, "040000900007", m);

					kpr4[1] += KprCellsStorageEx.GetMoney(fKpr, "040001100005", m);
					kpr4[2] += KprCellsStorageEx.GetMoney(fKpr, "040001100006", m);
					kpr4[3] += KprCellsStorageEx.GetMoney(fKpr, "040001100007", m);
				}

				// data receives the fees and group the tax of every additional-tariff code
				// combined, so the comparison is not split by tariff.
				foreach(var s in fAddRecs3.Values)
				{
					data[1] += s.Fees1;
					data[2] += s.Fees2;
					data[3] += s.Fees3;

					group[1] += s.Tax1;
					group[2] += s.Tax2;
					group[3] += s.Tax3;
				}

				for(int index = 1; index <= 3; index++)
				{
					// The tolerance here is 0.015, so a gap of 0.01 passes and a gap of 0.02 is
					// reported.
					if(Math.Abs(kpr1[index] + kpr3[index] - data[index]) > 0.015m)
					{
						AddStdErrorSum(Place13(), ErrorLevel.Warning,
								"Для " + index + "-го месяца не соблюдается контрольное соотношение: (сумма по строкам 040 (гр.3, 4, 5) всех листов подраздела 1.3.1) + (сумма по строкам 040 (гр.3, 4, 5) всех листов подраздела 1.3.2) = Сумма выплат и вознаграждений (стр.280) (1, 2, 3 месяц) из Раздела 3.2.2. В указанном месяце сумма по строкам 040 1.3.1 = " + Stuff.FineMoneyString(kpr1[index]) + ", по строкам 040 1.3.2 = " + Stuff.FineMoneyString(kpr3[index]) + ", что в сумме = " + Stuff.FineMoneyString(RoundToCents(kpr1[index] + kpr3[index])) + "; сумма по строкам 280 3.2.2 = " + Stuff.FineMoneyString(data[index]) + ".",
								null, "040", "1." + (298 + index), kpr1[index] + kpr3[index], "=", data[index]);
					}
				}

				for(int index = 1; index <= 3; index++)
				{
					if(Math.Abs(kpr2[index] + kpr4[index] - group[index]) > 0.015m)
					{
						AddStdErrorSum(Place13(), ErrorLevel.Warning,
								"Для " + index + "-го месяца не соблюдается контрольное соотношение: (сумма по строкам 050 (гр.3, 4, 5) всех листов подраздела 1.3.1) + (сумма по строкам 050 (гр.3, 4, 5) всех листов подраздела 1.3.2) = Сумма выплат и вознаграждений (стр.290) (1, 2, 3 месяц) из Раздела 3.2.2. В указанном месяце сумма по строкам 050 1.3.1 = " + Stuff.FineMoneyString(kpr2[index]) + ", по строкам 050 1.3.2 = " + Stuff.FineMoneyString(kpr4[index]) + ", что в сумме = " + Stuff.FineMoneyString(RoundToCents(kpr2[index] + kpr4[index])) + "; сумма по строкам 290 3.2.2 = " + Stuff.FineMoneyString(group[index]) + ".",
								null, "050", "0.2." + index, kpr2[index] + kpr4[index], "=", group[index]);
					}
				}
			}
		}

		#endregion

		#endregion

		#region рекомендованные формулировки для типовых ошибок

		/// <summary>
		/// Location texts attached to errors. The overloads add the category or tariff code and a
		/// month number, for example ", 2-й месяц" for month 2.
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

		// Описание листа из коллекции КПР: "<порядковый № листа>" или "<порядковый № листа> (код <код>)"
		private string Place1Sheet(int aSheetIndex, string aCode = null)
		{
			// Sheet indexes are zero-based, so index 0 with code "01" gives "1 (код 01)", and
			// index 0 with no code gives "1".
			return !Stuff.IsNullOrEmpty(aCode) ? (aSheetIndex + 1) + " (код " + aCode + ")" : (aSheetIndex + 1).ToString();
		}

		#endregion

		#region в персональных данных

		// типы проверки
		public enum CheckType
		{
			/// <summary>
			/// With None, CheckPersonalRecords returns at once and leaves both totals empty.
			/// </summary>
			None,
			OnlyCurrent,
			AllCorrs
		}

		/// <summary>
		/// Cached per document ID inside one CheckPersonalRecords call, so each related document's
		/// context and year corrections are loaded only once however many rows refer to it.
		/// </summary>
		private class DocInfo
		{
			public Guid                 DocID;
			public DocSlot              Doc;
			public PfrDocContext        DocContext;
			public YearDocCorrections   YearDocCorrections;
		}

		/// <summary>
		/// Reads the list of subdocuments for the selected check type and loads each data
		/// subdocument through its own document's context. It recalculates the subdocument and adds
		/// it to the section 3 totals. Only subdocuments of the checked document itself go on to
		/// the person and fee checks.
		/// </summary>
		private void CheckPersonalRecords()
		{
			OiDataTable table = null;
			OiDataColumn column_ID = null;
			OiDataColumn column_PersonID = null;
			OiDataColumn column_SubdocType = null;
			OiDataColumn column_DocID = null;
			OiDataColumn column_DbNum = null;

			// Cleared first so that a repeated run does not add the same records twice.
			fMainRecs3.Clear();
			fAddRecs3.Clear();

			var cache = new Dictionary<Guid, DocInfo>();

			if(fCheckType == CheckType.OnlyCurrent)
			{
				table = WcfPfrDocQueries.GetSubdocsList_Solo(fDoc.DbNo, fDocContext.FindVolumeByCode("main"),
								new List<PfrSubDocType>{ PfrSubDocType.RsvData2017 });

				// DocID and DbNum columns are looked up only for AllCorrs. For OnlyCurrent every
				// row is taken as belonging to fDoc.
				column_ID = table.FindColumn("ID");
				column_PersonID = table.FindColumn("PersonID");
				column_SubdocType = table.FindColumn("SubdocType");
			}
			else if(fCheckType == CheckType.AllCorrs)
			{
				table = WcfPfrFormQueries.Rsv2017_GetRsvAllActualSubDocs_Solo(fDoc.ID, false);

				column_ID = table.FindColumn("ID");
				column_PersonID = table.FindColumn("PersonID");
				column_SubdocType = table.FindColumn("SubdocType");
				column_DocID = table.FindColumn("DocID");
				column_DbNum = table.FindColumn("DbNum");
			}
			else return;

			foreach(OiDataRow row in table.Rows)
			{
				long subdID;
				Guid? personID;
				PfrSubDocType subdType;
				Guid docID;
				bool isMain;

				if(fCheckType == CheckType.OnlyCurrent)
				{
					subdID = row.GetInt64(column_ID);
					personID = row.GetNuGuid(column_PersonID);
					subdType = (PfrSubDocType)row.GetInt32(column_SubdocType);
					docID = fDoc.ID;
					isMain = true;
				}
				else if(fCheckType == CheckType.AllCorrs)
				{
					subdID = row.GetInt64(column_ID);
					personID = row.GetNuGuid(column_PersonID);
					subdType = (PfrSubDocType)row.GetInt32(column_SubdocType);
					docID = row.GetGuid(column_DocID);
					// Rows from other documents still feed the totals, but errors are raised only
					// for the checked document's own people.
					isMain = (docID == fDoc.ID);
				}
				else return;

				// Other subdocument types are skipped, though the current-subdocument state is
				// still reset for them.
				if(subdType == PfrSubDocType.RsvData2017)
				{
					// конкретный собственный докконтекст связанного документа
					DocInfo docInfo = GetDocInfo(cache, docID);
					RootRec rec = docInfo.DocContext.ReadSubDoc(subdID, false) as RootRec;
					fRec = rec;

					// The current subdocument is set before recalculation and checks, and unset at
					// the end of every row and once more after the loop.
					SetCurentSubDoc(subdID, personID.Denull(), rec);

					// Recalculated with the owning document's year corrections before its sums are
					// added, so the totals use recalculated values.
					rec.RecalcOnLoad(false, docInfo.YearDocCorrections);

					AddToSummary3(rec);

					if(isMain)
					{
						CheckPersonData3(rec);
						CheckFees3(rec);
					}
				}

				fRec = null;
				UnsetCurrentSubDoc();
			}

			fRec = null;
			UnsetCurrentSubDoc();
		}

		// данные корректировки и предыдущих версий расчета
		private DocInfo GetDocInfo(Dictionary<Guid, DocInfo> aCache, Guid aDocID)
		{
			DocInfo ret = aCache.GetValueDef(aDocID);
			if(ret == null)
			{
				ret = new DocInfo();
				ret.DocID = aDocID;
				ret.Doc = DocSlot.LoadRecord(aDocID);
				ret.DocContext = PfrDocContextProvider.GetDocContext(ret.Doc);
				ret.DocContext.InvalidateCache();
				ret.YearDocCorrections = WcfDocQueries.CollectYearCorrections_Solo(ret.Doc.Stream.ID, ret.Doc.Period.ID, B2DocForms.Rsv.Type_Guid);
				aCache.Add(aDocID, ret);
			}

			return ret;
		}

		/// <summary>
		/// Adds one person's main and additional records to the run totals by code. Each sum is
		/// rounded to cents after every addition, so rounding happens per person, not once at the
		/// end.
		/// </summary>
		private void AddToSummary3(RootRec aRec)
		{
			CalcRec rec = null;

			MainRec mainRec = null;
			for(int i = 0; i < aRec.MainRecs.Count; i++)
			{
				mainRec = aRec.MainRecs[i];
				rec = fMainRecs3.GetValueDef(mainRec.Code);
				if(rec == null)
				{
					rec = new CalcRec();
					rec.Code = mainRec.Code;
					// A null code is stored under the empty string, so all records without a code
					// share one total.
					fMainRecs3.Add(rec.Code ?? "", rec);
				}

				rec.Fees1 = RoundToCents(rec.Fees1 + mainRec.Fees1);
				rec.Fees2 = RoundToCents(rec.Fees2 + mainRec.Fees2);
				rec.Fees3 = RoundToCents(rec.Fees3 + mainRec.Fees3);

				rec.Base1 = RoundToCents(rec.Base1 + mainRec.Base1);
				rec.Base2 = RoundToCents(rec.Base2 + mainRec.Base2);
				rec.Base3 = RoundToCents(rec.Base3 + mainRec.Base3);

				rec.Civil1 = RoundToCents(rec.Civil1 + mainRec.CivilBase1);
				rec.Civil2 = RoundToCents(rec.Civil2 + mainRec.CivilBase2);
				rec.Civil3 = RoundToCents(rec.Civil3 + mainRec.CivilBase3);

				rec.Tax1 = RoundToCents(rec.Tax1 + mainRec.Tax1);
				rec.Tax2 = RoundToCents(rec.Tax2 + mainRec.Tax2);
				rec.Tax3 = RoundToCents(rec.Tax3 + mainRec.Tax3);
			}

			AddRec addRec = null;
			for(int i = 0; i < aRec.AddRecs.Count; i++)
			{
				addRec = aRec.AddRecs[i];

				rec = fAddRecs3.GetValueDef(addRec.Code);
				if(rec == null)
				{
					rec = new CalcRec();
					rec.Code = addRec.Code;
					fAddRecs3.Add(rec.Code ?? "", rec);
				}

				rec.Fees1 = RoundToCents(rec.Fees1 + addRec.Fees1);
				rec.Fees2 = RoundToCents(rec.Fees2 + addRec.Fees2);
				rec.Fees3 = RoundToCents(rec.Fees3 + addRec.Fees3);

				rec.Tax1 = RoundToCents(rec.Tax1 + addRec.Tax1);
				rec.Tax2 = RoundToCents(rec.Tax2 + addRec.Tax2);
				rec.Tax3 = RoundToCents(rec.Tax3 + addRec.Tax3);

				// Counts only records whose month fee is positive; zero or negative fees do not
				// raise Count1 to Count3.
				if(addRec.Fees1 > 0)
					rec.Count1++;

				if(addRec.Fees2 > 0)
					rec.Count2++;

				if(addRec.Fees3 > 0)
					rec.Count3++;
			}
		}

		/// <summary>
		/// Each missing field raises its own error, so one record can yield several. The name check
		/// requires both surname and first name.
		/// </summary>
		private void CheckPersonData3(RootRec aRec)
		{
			CheckFio(aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameAndNameRequired);
			CheckSnils(aRec.Snils, EnSnilsCheck.None);
			CheckInn(aRec.Inn, EnInnCheck.None);

			if(!aRec.BirthDate.HasValue)
			{
				AddError(ErrorLevel.Error, "Не указана дата рождения сотрудника.");
			}
			if(aRec.CitizenshipID.IsNullOrEmpty())
			{
				AddError(ErrorLevel.Error, "Не указано гражданство сотрудника.");
			}
			if(aRec.Gender == BioGender.None)
			{
				AddError(ErrorLevel.Error, "Не указан пол сотрудника.");
			}
			if(aRec.CertType.IsNullOrEmpty())
			{
				AddError(ErrorLevel.Error, "Не указан вид документа, удостоверяющего личность сотрудника.");
			}
			if(aRec.SeriesNumber.IsNullOrEmpty())
			{
				AddError(ErrorLevel.Error, "Не указаны серия и номер удостоверения личности сотрудника.");
			}
		}

		/// <summary>
		/// For each main record it validates the tariff code, flags negative monthly values and,
		/// for a manually entered document, recomputes monthly tax. It then checks the year-to-date
		/// base and the tax, normalised to a 22% rate, against the income limit. Additional records
		/// get the tariff and recomputation checks only.
		/// </summary>
		private void CheckFees3(RootRec aRec)
		{
			decimal[] tmp = new decimal[4];
			bool canCheckAutoCalc;
			decimal baseSum = 0, basePastSum = 0, tax1Sum = 0, taxPastSum = 0, tax31Sum = 0, tax32Sum = 0;

			foreach(MainRec mainRec in aRec.MainRecs)
			{
				canCheckAutoCalc = false;

				// ставка выплат
				PfrRatesDicts.MainTariffInfo mainTariff = PfrRatesDicts.GetMainTariff(mainRec.Code, fActualYear);
				decimal mainRate = mainTariff.LowRate;
				if(mainTariff.IsAbsent)
				{
					if(mainRec.Code.IsNullOrEmpty())
					{
						AddError(ErrorLevel.Error, "В одной из записей не указан код тарифа.", Place321());
					}
					else
					{
						AddError(ErrorLevel.Error, "Неправильный или не действующий в отчетном периоде код основного тарифа (" + mainRec.Code + ").");
					}
				}
				else if(!aRec.AutoCalc)
				{
					// The recomputation runs only when the tariff is known and the document is not
					// auto-calculated. The past base goes in because the messages describe tax as
					// cumulative.
					PfrUtils.CalculateMonthCharges(mainRec.Base1, mainRec.Base2, mainRec.Base3, mainRec.BasePast,
								mainRate, out tmp[1], out tmp[2], out tmp[3]);

					canCheckAutoCalc = true;
				}

				// выплаты
				for(int month = 1; month <= 3; month++)
				{
					// Negative checks run for every month, even when the tariff code is unknown.
					if(mainRec.GetFees(month) < 0)
						AddError(ErrorLevel.Warning, "Сумма выплат и иных вознаграждений (стр.210) должна быть неотрицательной.", Place321(mainRec, month));

					// база
					if(mainRec.GetBase(month) < 0)
						AddError(ErrorLevel.Warning, "База для исчисления СВ (стр.220) должна быть неотрицательной.", Place321(mainRec, month));

					// взносы
					if(mainRec.GetTax(month) < 0)
						AddError(ErrorLevel.Warning, "Сумма исчисленных страховых взносов (стр.240) должна быть неотрицательной.", Place321(mainRec, month));

					if(canCheckAutoCalc && Math.Abs(tmp[month] - mainRec.GetTax(month)) > 0.005m)
					{
						AddError(ErrorLevel.Warning,
								"Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.240) = база в пределах..., всего (стр.220) * тариф (умножение нарастающим итогом). Должно быть: " + Stuff.FineMoneyString(mainRec.GetBase(month)) + " * " + (mainRate * 100).ToString() + "% = " + Stuff.FineMoneyString(tmp[month]) + ". Значение в документе: " + mainRec.GetTax(month) + ".", Place321(mainRec, month));
					}
				}

				// все в пределах
				baseSum     += mainRec.Base1  + mainRec.Base2  + mainRec.Base3;
				basePastSum += mainRec.BasePast;
				tax1Sum     += mainRec.Tax1 + mainRec.Tax2 + mainRec.Tax3;
				taxPastSum  += mainRec.TaxPast;

				// Converts tax to its 22% equivalent so that categories with different rates can
				// be summed. For example, 1000 of tax at rate 0.1 counts as 1000 × 0.22 / 0.1 =
				// 2200. Rates at or below 0.0001 add nothing, which also avoids dividing by zero.
				if(mainRate == 0.22m)   // 22%
				{
					tax31Sum     = RoundToCents(tax31Sum + mainRec.Tax1 + mainRec.Tax2 + mainRec.Tax3);
					tax32Sum     = RoundToCents(tax32Sum + mainRec.TaxPast);
				}
				else if(mainRate > 0.0001m)   // условно пересчитываем взносы на тариф 22%
				{
					tax31Sum     = RoundToCents(tax31Sum + (mainRec.Tax1 + mainRec.Tax2 + mainRec.Tax3) * 0.22m / mainRate);
					tax32Sum     = RoundToCents(tax32Sum + (mainRec.TaxPast) * 0.22m / mainRate);
				}
			}


			// все в пределах
			decimal incomeLimit = PfrRatesDicts.GetPfrImcomeLimit(fActualYear);
			// Adds this period's three months and the past base across all categories and compares
			// the sum with the limit for fActualYear.
			if(baseSum + basePastSum > incomeLimit + 0.005m)
				AddError(ErrorLevel.Warning, "База для исчислений взносов ОПС в пределах предельной величины по всем категориям с начала года (" + Stuff.FineMoneyString(baseSum + basePastSum) + ") превышает предельную величину (" + Stuff.FineMoneyString(incomeLimit) + ").", Place321());

			// Math.Round on a decimal rounds to a whole number, with midpoints going to the even
			// neighbour. For example, a limit of 100000 gives 22000.
			decimal sumPfr22 = Math.Round(incomeLimit * 0.22m);
			if(tax31Sum + tax32Sum > sumPfr22 + 0.005m)
				AddError(ErrorLevel.Warning, "Сумма исчисленных страховых взносов по всем категориям с начала года * 22% / ставку тарифа (" + Stuff.FineMoneyString(tax31Sum + tax32Sum) + ") превышает предельную величину (" + Stuff.FineMoneyString(sumPfr22) + ").", Place321());


			// категория ВП не должна являться застрахованным в системе ОМС
			if(aRec.ActiveOMS && aRec.MainRecs.Count == 1)
			{
				MainRec mainRec = aRec.MainRecs[0];
				if(Stuff.Left(mainRec.Code, 2) == "ВП")
				{
					AddError(ErrorLevel.Warning, "Признак застрахованного лица в системе ОМС (на вкладке «Общие сведения») должен отсутствовать для категории ВП.");
				}
			}


			foreach(AddRec addRec in aRec.AddRecs)
			{
				canCheckAutoCalc = false;

				// ставка выплат
				PfrRatesDicts.AddTariffInfo addTariff = PfrRatesDicts.GetAddTariff(addRec.Code, fActualYear);
				decimal addRate = addTariff.Rate;
				if(addTariff.IsAbsent)
				{
					if(addRec.Code.IsNullOrEmpty())
					{
						AddError(ErrorLevel.Error, "В одной из записей не указан код тарифа.", Place322());
					}
					else
					{
						AddError(ErrorLevel.Error, "Неправильный или не действующий в отчетном периоде код дополнительного тарифа (" + addRec.Code + ").");
					}
				}
				else if(!aRec.AutoCalc)
				{
					// Unlike the main tariff, additional tax is recomputed from fees and past fees
					// rather than from the base. tmp is reused from the main loop and is
					// overwritten before it is read.
					PfrUtils.CalculateMonthCharges(addRec.Fees1, addRec.Fees2, addRec.Fees3, addRec.FeesPast,
								addRate, out tmp[1], out tmp[2], out tmp[3]);

					canCheckAutoCalc = true;
				}

				// взносы
				for(int month = 1; month <= 3; month++)
				{
					if(canCheckAutoCalc && Math.Abs(tmp[month] - addRec.GetTax(month)) > 0.005m)
					{
						AddError(ErrorLevel.Warning,
								"Не выполняется соотношение: сумма исчисленных страховых взносов за месяц (стр.290) = сумма выплат... (стр.280) * тариф (умножение нарастающим итогом). Должно быть: " + Stuff.FineMoneyString(addRec.GetFees(month)) + " * " + (addRate * 100).ToString() + "% = " + Stuff.FineMoneyString(tmp[month]) + ". Значение в документе: " + Stuff.FineMoneyString(addRec.GetTax(month)) + ".", Place322(addRec, month));
					}
				}
			}
		}
		#endregion
	}
}
