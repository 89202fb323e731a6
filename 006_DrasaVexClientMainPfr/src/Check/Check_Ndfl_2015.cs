/*
 * Validates personal income tax records (the 2-НДФЛ statements) of one document and reports
 * problems through AddError, tagging each error with a readable location. DoChecking clears the
 * run-wide sets of sheet numbers, requires a period begin date, reads the options subdocument and
 * the dismissal data, and then walks every Ndfl2Data2015 subdocument with progress reporting. For
 * each record it sets per-record fields (current record, dismissal date, resident status, payment
 * indicator, period dates) and checks personal data and sheet numbering. For records that are not
 * cancelling it then checks each rate sheet: rate, monthly incomes and deductions, year
 * deductions, notifications and total sums. The sheet-number sets persist across all records of
 * one run, while the per-sheet sets are cleared at the start of each sheet's checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.Enums;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Util;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Check
{
	internal class Check_Ndfl_2015 : PfrCheckBase
	{
		/// <summary>
		/// Record currently being checked; set in the loop of CheckPersonalRecords, read by
		/// CheckSheet and ReindexSheetsForErrorsLocation, and reset to null after the loop.
		/// </summary>
		RootRec fRec;
		/// <summary>
		/// Options subdocument fetched once per run; only its IsReorg flag is read, when the
		/// payment indicator is ReorgTaken or ReorgNonTaken.
		/// </summary>
		Concrete.Ndfl.NdflOpt_2017.RootRec fOptRec;
		EnPaymentIndicator fPaymentIndicator;
		/// <summary>
		/// True for periods of year 2018 or later; it turns an empty income list into an error and
		/// makes the zero-sheet warning depend on incomes being present.
		/// </summary>
		bool fIs2018OrLater;

		/// <summary>
		/// Dismissal date of the current person, or null; only its month is used, as the latest
		/// month incomes should have.
		/// </summary>
		DateTime? fDismissDate = null;
		/// <summary>
		/// Holds the cast value -1 until the first record replaces it; a record with a null status
		/// is turned into None rather than left at -1.
		/// </summary>
		PfrResidentStatus fResidendStatus = (PfrResidentStatus)(-1);

		/// <summary>
		/// Source sheet numbers seen so far in this run; a failed Add means a duplicate number
		/// across records.
		/// </summary>
		readonly HashSet<Int32> fSourceSheetNums = new HashSet<Int32>();
		/// <summary>
		/// Pairs of (correction number, sheet number) from correcting records, so the same sheet
		/// may be corrected several times under different correction numbers.
		/// </summary>
		readonly HashSet<Tuple<Int32, Int32>> fCorrSheetNums = new HashSet<Tuple<Int32, Int32>>();
		/// <summary>
		/// Sheet numbers already cancelled in this run.
		/// </summary>
		readonly HashSet<Int32> fCancellingSheetNums = new HashSet<Int32>();

		/// <summary>
		/// Pairs of (month, income ID) on the current sheet, used only for residents to spot a
		/// repeated income code within one month.
		/// </summary>
		readonly HashSet<Tuple<Int32, Int32>> fCheckSheet_Incomes = new HashSet<Tuple<Int32, Int32>>();
		/// <summary>
		/// Year deduction IDs on the current sheet; cleared in CheckSheet_Incomes and filled in
		/// CheckSheet_YDeducts, so Incomes must run first for each sheet.
		/// </summary>
		readonly HashSet<Int32> fCheckSheet_Deducts = new HashSet<Int32>();
		/// <summary>
		/// Income IDs already reported as not allowed on this sheet, so each code is warned about
		/// once per sheet.
		/// </summary>
		readonly HashSet<Int32> fCheckSheet_DisallowedIncomes = new HashSet<Int32>();
		/// <summary>
		/// Pairs of (income ID, deduction ID) already reported as not allowed on this sheet.
		/// </summary>
		readonly HashSet<Tuple<Int32, Int32>> fCheckSheet_DisallowedMDeducts = new HashSet<Tuple<Int32, Int32>>();
		readonly HashSet<Int32> fCheckSheet_YDeducts = new HashSet<Int32>();

		/// <summary>
		/// Caps on the running totals of monthly deduction codes 501–507, summed over all incomes
		/// of one sheet; 507 has a cap of 10000 and the others 4000.
		/// </summary>
		const int cMaxDeductSum501 = 4000;
		const int cMaxDeductSum502 = 4000;
		const int cMaxDeductSum503 = 4000;
		const int cMaxDeductSum504 = 4000;
		const int cMaxDeductSum505 = 4000;
		const int cMaxDeductSum506 = 4000;
		const int cMaxDeductSum507 = 10000;
		/// <summary>
		/// Cap on the amount of year deduction code 311.
		/// </summary>
		const decimal cMaxDeductSum311 = 2000000;

		/// <summary>
		/// Earliest allowed issue date of a notification.
		/// </summary>
		static readonly DateTime cDate_2005_1_1 = new DateTime( 2005, 1, 1 );

		protected override void DoChecking()
		{
			// Progress goes from 0 to 1 and can be stopped by the user; record iteration later
			// fills the 0.1–0.9 range.
			fProgressBlock.SetAppearance( true, 1, 0 );
			fProgressBlock.StopEnabled = true;
			fProgressBlock.Position = 0.0;

			// Clearing here keeps numbers from an earlier run from being reported as duplicates.
			fSourceSheetNums.Clear();
			fCorrSheetNums.Clear();
			fCancellingSheetNums.Clear();

			// Every per-record date field is taken from the period, so without a begin date no
			// check can proceed and the run is aborted with a critical error.
			if ( fDoc.Period.BeginDate.IsNullOrEmpty() )
				throw CriticalError( "Не удаётся определить отчетный период проверяемого документа. Проверка невозможна." );

			// For example, a period in 2017 gives false and a period in 2019 gives true.
			fIs2018OrLater = fDoc.Period.Year >= 2018;
			// Read from the "static" context, unlike the personal records, which come from "main".
			fOptRec = fDocContext.GetSpecialSubdoc( "static", PfrSubDocType.Ndfl2Options2017, false ) as Concrete.Ndfl.NdflOpt_2017.RootRec;

			// Runs once, before any record is visited.
			LoadDismissInfo();

			CheckPersonalRecords();
		}

		void LoadDismissInfo()
		{
			WcfPfrDocQueries.GetPersonsDismissInfo_Solo( fMainDbName, fMainVolumeID );
		}

		void CheckPersonalRecords()
		{
			// Only Ndfl2Data2015 subdocuments of the "main" context are checked.
			var lQuery = fDocContext.QuerySubdocs( "main", new List<PfrSubDocType> { PfrSubDocType.Ndfl2Data2015 }, false );

			fProgressBlock.Position = 0.1;

			// Records are read through a buffered reader and progress advances from 0.1 to 0.9;
			// UserBreak lets the user stop the loop.
			foreach ( ISDRootRecord lRec in ProgressManager.IterateWithProgressInRange( new SDBufferedReader( fDocContext, lQuery, false ), fProgressBlock, UserBreak(), 0.1, 0.9 ) )
			{
				var lTypedRec = lRec as RootRec;

				// fRec must be set before ReindexSheetsForErrorsLocation and CheckSheet, which
				// both walk its Sheets.
				fRec = lTypedRec;
				SetCurentSubDoc( lRec.SubDocID, lRec.PfrPersonID, lTypedRec );

				fDismissDate = GetPersonDismissDate( fCurrPersonID );

				// A missing status becomes None, which CheckPersonalInfo reports as an error.
				fResidendStatus = lTypedRec.ResidentStatus.Denull( PfrResidentStatus.None );
				fPaymentIndicator = fRec.PaymentIndicator;

				// Actual date, year, month and bounds all come from the document period, so they
				// are the same for every record.
				fActualDate = fDoc.Period.BeginDate.Denull();
				fActualYear = fActualDate.Year;
				fActualMonth = fActualDate.Month;
				fActualBeg = fDoc.Period.BeginDate.Denull();
				fActualEnd = fDoc.Period.EndDate.Denull();

				// Personal data and sheet numbering are checked for every record, including
				// cancelling ones.
				CheckPersonalInfo( lTypedRec );
				CheckSheetNumber( lTypedRec );

				// Source, Correcting and any unlisted value all take the default path; only
				// Cancelling skips the sheet checks.
				switch ( lTypedRec.CorrType )
				{
					case PfrCorrType.Source:
					case PfrCorrType.Correcting:
					default:
						if ( lTypedRec.Sheets.Count == 0 )
							AddError( ErrorLevel.Warning, "Нет ни одной справки 2-НДФЛ." );
						// Indicators ReorgTaken and ReorgNonTaken are accepted only when the
						// options mark the organisation as reorganised or liquidated.
						switch ( fPaymentIndicator )
						{
							case EnPaymentIndicator.ReorgTaken:
							case EnPaymentIndicator.ReorgNonTaken:
								if ( !fOptRec.IsReorg )
									AddError( ErrorLevel.Error, "Признак справки \"3\" или \"4\" применяется только при ликвидации (реорганизации) организации (см. \"Титульный лист\")." );
								break;
						}

						// Must run before CheckSheet, because Place reads the Index values set
						// here.
						ReindexSheetsForErrorsLocation();

						// Order number starts at 1 and is used only for the zero-rate error, where
						// a rate-based place would be meaningless.
						Int32 dOrderNum = 0;
						foreach ( SheetRec lSheet in lTypedRec.Sheets )
						{
							dOrderNum++;

							CheckSheet( lSheet, dOrderNum );
						}
						break;
					case PfrCorrType.Cancelling:
						break;
				}
			}

			fRec = null;
			UnsetCurrentSubDoc();
		}

		/// <summary>
		/// Checks the record's name, INN, status, birth date, citizenship and identity document,
		/// then runs the dictionary checks on the same fields.
		/// </summary>
		void CheckPersonalInfo( RootRec aRec )
		{
			CheckFio( aRec.Surname, aRec.Name, aRec.Patronymic, EnFioCheck.SurnameAndNameRequired );
			CheckInn( aRec.Inn, EnInnCheck.None );

			// The six listed statuses are accepted; None gets a "not given" error, and any other
			// value, including the initial -1, gets a "not given or wrong" error.
			switch ( fResidendStatus )
			{
				case PfrResidentStatus.None:
					AddError( ErrorLevel.Error, "Не указан статус сотрудника." );
					break;
				case PfrResidentStatus.Resident:
				case PfrResidentStatus.NonResident:
				case PfrResidentStatus.NRSpecialist:
				case PfrResidentStatus.NRAssistant:
				case PfrResidentStatus.NRRefugee:
				case PfrResidentStatus.Patent:
					break;
				default:
					AddError( ErrorLevel.Error, "Не указан или указан неверно статус сотрудника." );
					break;
			}
			if ( aRec.BirthDate == null )
				AddError( ErrorLevel.Error, "Не указана дата рождения сотрудника." );
			if ( aRec.CitizenshipID.Denull() == 0 )
				AddError( ErrorLevel.Error, "Не указано гражданство сотрудника. При отсутствии у налогоплательщика гражданства указывается код страны, выдавшей документ, удостоверяющий его личность." );

			// Only the first matching case is reported: all three document fields empty, then
			// missing type, then both series and number empty.
			if ( aRec.PassportCertType.Denull() == 0 && aRec.PassportSeries.IsNullOrWhiteSpace() && aRec.PassportNumber.IsNullOrWhiteSpace() )
				AddError( ErrorLevel.Error, "Не заполнены сведения об удостоверении личности сотрудника." );
			else if ( aRec.PassportCertType.Denull() == 0 )
				AddError( ErrorLevel.Error, "Не указан тип удостоверения личности сотрудника." );
			else if ( aRec.PassportSeries.IsNullOrWhiteSpace() && aRec.PassportNumber.IsNullOrWhiteSpace() )
				AddError( ErrorLevel.Error, "Не указаны ни серия, ни номер удостоверения личности сотрудника." );

			// Dictionary checks run whatever the results of the checks above.
			CheckPfrDict_Fio( aRec.Surname, aRec.Name, aRec.Patronymic );
			CheckPfrDict_Inn( aRec.Inn );
			CheckPfrDict_BirthDate( aRec.BirthDate );
			CheckPfrDict_CitizenshipID( aRec.CitizenshipID );
			CheckPfrDict_ResidentStatus( aRec.ResidentStatus );
			CheckPfrDict_Passport( aRec.PassportCertType, aRec.PassportSeries, aRec.PassportNumber );
		}

		void CheckSheetNumber( RootRec aRec )
		{
			// A negative number is rejected for every correction type before the switch, and the
			// number is not recorded in any set.
			if ( aRec.SheetNum.Denull() < 0 )
			{
				AddError( ErrorLevel.Error, "Номер справки должен быть положительным." );
				return;
			}

			switch ( aRec.CorrType )
			{
				case PfrCorrType.Source:
					if ( aRec.SheetNum.Denull() == 0 )
					{
						AddError( ErrorLevel.Error, "Отсутствует номер справки. Воспользуйтесь функцией \"Документ/ Перенумеровать справки\"." );
						return;
					}
					// Add returns false when the number is already there; for example, a second
					// source record with sheet 5 gets this error.
					if ( !fSourceSheetNums.Add( aRec.SheetNum.Value ) )
					{
						AddError( ErrorLevel.Error, "Указанный номер справки уже имеется среди исходных сведений. Воспользуйтесь функцией \"Документ/ Перенумеровать справки\"." );
						return;
					}
					break;
				case PfrCorrType.Correcting:
					// Correction number errors do not return, so the sheet number is still checked
					// and recorded.
					if ( aRec.CorrNum == 0 )
						AddError( ErrorLevel.Error, "Отсутствует номер корректировки." );
					else if ( aRec.CorrNum < 1 || aRec.CorrNum > 98 )
						AddError( ErrorLevel.Error, "Номер корректировки должен быть в интервале от 1 до 98." );
					if ( aRec.SheetNum.Denull() <= 0 )
					{
						AddError( ErrorLevel.Error, "Отсутствует или указан неверно номер корректируемой справки." );
						return;
					}
					// Correction 1 and correction 2 of sheet 5 are both accepted; a second (1, 5)
					// pair is warned about.
					if ( !fCorrSheetNums.Add( Tuple.Create( (Int32)aRec.CorrNum, aRec.SheetNum.Denull() ) ) )
					{
						AddError( ErrorLevel.Warning, "Указанный номер корректировки и справки уже имеется среди корректирующих сведений." );
						return;
					}
					break;
				case PfrCorrType.Cancelling:
					if ( aRec.SheetNum.Denull() <= 0 )
					{
						AddError( ErrorLevel.Error, "Отсутствует или указан неверно номер аннулируемой справки." );
						return;
					}
					if ( !fCancellingSheetNums.Add( aRec.SheetNum.Denull() ) )
					{
						AddError( ErrorLevel.Warning, "Указанный номер справки уже имеется среди аннулирующих сведений." );
						return;
					}
					break;
			}
		}

		/// <summary>
		/// Checks one rate sheet; a zero or out-of-range rate stops all further checks of that
		/// sheet.
		/// </summary>
		void CheckSheet( SheetRec aSheet, Int32 dOrderNum )
		{
			if ( aSheet.Rate == 0 )
			{
				AddError( ErrorLevel.Error, "Не указана ставка налогообложения.", "Запись о ставке № " + dOrderNum.ToString() );
				return;
			}

			// Accepted rates are greater than 0 and less than 100.
			if ( aSheet.Rate < 0 || aSheet.Rate >= 100 )
			{
				AddError( ErrorLevel.Error, "Указано неверное значение ставки налогообложения (" + aSheet.Rate.ToString() + ").", Place( aSheet ) );
				return;
			}

			// The rate dictionary is consulted only when the period year is above 1900.
			if ( fActualYear > 1900 && !NdflDicts.IsRateAllowed( aSheet.Rate, fResidendStatus, fActualYear, true ) )
			{
				AddError( ErrorLevel.Warning, "Указанная ставка не является допустимой для данного статуса и отчетного года.", Place( aSheet ) );
			}
			// Only sheets before the current one are scanned, so the first sheet with a rate never
			// gets this warning, and a later one gets it once.
			foreach ( SheetRec lSheet in fRec.Sheets )
			{
				if ( ReferenceEquals( lSheet, aSheet ) )
					break;
				if ( aSheet.Rate == lSheet.Rate )
				{
					AddError( ErrorLevel.Warning, "В сведениях по данному сотруднику уже имеется строка с указанной ставкой (" + aSheet.Rate.ToString() + "%). Заполнение второй строки с одинаковой ставкой допустимо для дивидендов.", Place( aSheet ) );
					break;
				}
			}

			// Recalculation must come before the total-sum checks, which compare entered values
			// with these ideal values.
			SheetRec.TIdealTaxes lIdeal;
			aSheet.RecalcAutoCalcAndGetIdealValues( out lIdeal );

			// Also clears the per-sheet sets that CheckSheet_YDeducts relies on, so this call has
			// to stay before it.
			CheckSheet_Incomes( aSheet );
			// Year deductions are checked only for rates that allow any year deduction.
			if ( NdflDicts.IsAnyYearDeductAllowed( aSheet.Rate ) )
				CheckSheet_YDeducts( aSheet );

			// For example, incomes 10000 with monthly deductions 3000 and year deductions 8000
			// give 11000 and a warning.
			Decimal lIncomes = aSheet.TotalIncomesSum;
			Decimal lDeducts = aSheet.TotalMDeductsSum + aSheet.TotalYDeduct_All;
			if ( lIncomes < lDeducts )
				AddError( ErrorLevel.Warning, "Общая сумма вычетов (с вкладок \"Доходы\" и \"Вычеты\", " + lDeducts.FineMoneyString() + ") превышает общую сумму доходов (" + lIncomes.FineMoneyString() + ").", Place( aSheet ) );

			CheckSheet_Notifs( aSheet );
			CheckSheet_TotalSums( aSheet, ref lIdeal );
		}

		/// <summary>
		/// Checks each monthly income and its deductions, collects running totals of codes 501–507
		/// and compares them with their caps.
		/// </summary>
		void CheckSheet_Incomes( SheetRec aSheet )
		{
			StructuredIncomes lStruct = aSheet.StructuredIncomes;

			// Zero means no dismissal date and turns off the month check below.
			Int32 lDismissMonth = ( fDismissDate != null ) ? fDismissDate.Value.Month : 0;
			// Keeps the dismissal warning to the first income found past the dismissal month.
			Boolean didRedundancyError = false;

			fCheckSheet_Incomes.Clear();
			fCheckSheet_Deducts.Clear();
			fCheckSheet_DisallowedIncomes.Clear();
			fCheckSheet_DisallowedMDeducts.Clear();
			// Totals accumulate over the whole sheet, not per month or per income.
			Decimal lMaxDeductTotal_501 = 0, lMaxDeductTotal_502 = 0, lMaxDeductTotal_503 = 0, lMaxDeductTotal_504 = 0, lMaxDeductTotal_505 = 0, lMaxDeductTotal_506 = 0;
			Decimal lMaxDeductTotal_507 = 0;

			if ( fIs2018OrLater && lStruct.AllIncomesCount() == 0 )
				AddError( ErrorLevel.Error, "Отсутствуют сведения о доходах. Согласно действующему формату, список доходов должен быть непустым для каждой указанной ставки.", Place( aSheet ) );

			foreach ( StructuredIncomes.TIncome lIcome in lStruct.AllIncomes() )
			{
				// Only the first problem of the ID, zero-sum and negative-sum checks is reported
				// for an income.
				if ( lIcome.ID == 0 )
				{
					AddError( ErrorLevel.Error, "Отсутствует код дохода.", Place( aSheet, lIcome ) );
				}
				else if ( lIcome.Sum == 0 )
				{
					AddError( ErrorLevel.Error, "Отсутствует сумма дохода.", Place( aSheet, lIcome ) );
				}
				else if ( lIcome.Sum < 0 )
				{
					AddError( ErrorLevel.Error, "Сумма дохода должна быть положительной.", Place( aSheet, lIcome ) );
				}

				// Incomes without a code are left out of the dismissal, duplicate and dictionary
				// checks.
				if ( lIcome.ID != 0 )
				{
					// For example, a dismissal in March (3) and an income in month 4 give the
					// warning once.
					if ( lDismissMonth != 0 && !didRedundancyError && lIcome.Parent.MonthNum > lDismissMonth )
					{
						AddError( ErrorLevel.Warning, "Дата увольнения сотрудника - " + fDismissDate.StableToString() + ". Имеются сведения о доходах, чей месяц выходит за этот предел.", Place( aSheet, lIcome ) );
						didRedundancyError = true;
					}

					if ( fResidendStatus == PfrResidentStatus.Resident && !fCheckSheet_Incomes.Add( Tuple.Create( lIcome.Parent.MonthNum, lIcome.ID ) ) )
					{
						AddError( ErrorLevel.Warning, "В данном месяце у сотрудника-резидента уже имеется запись о доходе с указанным кодом.", Place( aSheet, lIcome ) );
					}

					// Skipped when the status is None; the set keeps a disallowed code from being
					// reported more than once on the sheet.
					if ( fResidendStatus != PfrResidentStatus.None && !NdflDicts.IsIncomeAllowed( lIcome.ID, fResidendStatus, aSheet.Rate, fActualDate, true ) )
					{
						if ( fCheckSheet_DisallowedIncomes.Add( lIcome.ID ) )
							AddError( ErrorLevel.Warning, "Указанный код дохода не является допустимым для данного статуса, ставки и отчетного года.", Place( aSheet, lIcome ) );
					}
				}

				foreach ( StructuredIncomes.TDeduct lDeduct in lIcome.Deducts )
				{
					if ( lDeduct.ID == 0 )
					{
						AddError( ErrorLevel.Error, "Отсутствует код вычета.", Place( aSheet, lDeduct ) );
					}
					else if ( lDeduct.Sum == 0 )
					{
						AddError( ErrorLevel.Error, "Отсутствует сумма вычета.", Place( aSheet, lDeduct ) );
					}
					else if ( lDeduct.Sum < 0 )
					{
						AddError( ErrorLevel.Error, "Сумма вычета должна быть положительной.", Place( aSheet, lDeduct ) );
					}

					if ( lDeduct.ID != 0 && lIcome.ID != 0 )
					{
						// The pair is added to the set only when the deduction is not allowed,
						// thanks to short-circuit evaluation.
						if ( !NdflDicts.IsMonthDeductAllowed( lIcome.ID, lDeduct.ID, fActualDate, true ) && fCheckSheet_DisallowedMDeducts.Add( Tuple.Create( lIcome.ID, lDeduct.ID ) ) )
						{
							AddError( ErrorLevel.Warning, "Указанный код вычета не является допустимым для данного кода дохода и отчетного года.", Place( aSheet, lDeduct ) );
						}

						// Only codes 501–507 count toward the capped totals; other codes are
						// ignored here.
						switch ( lDeduct.ID )
						{
							case 501:
								lMaxDeductTotal_501 += lDeduct.Sum;
								break;
							case 502:
								lMaxDeductTotal_502 += lDeduct.Sum;
								break;
							case 503:
								lMaxDeductTotal_503 += lDeduct.Sum;
								break;
							case 504:
								lMaxDeductTotal_504 += lDeduct.Sum;
								break;
							case 505:
								lMaxDeductTotal_505 += lDeduct.Sum;
								break;
							case 506:
								lMaxDeductTotal_506 += lDeduct.Sum;
								break;
							case 507:
								lMaxDeductTotal_507 += lDeduct.Sum;
								break;
							default:
								break;
						}
					}
				}
				// An income may equal its deductions; only a sum of deductions greater than the
				// income is an error.
				switch ( lIcome.Deducts.Count() )
				{
					case 0:
						break;
					case 1:
						if ( lIcome.Sum < lIcome.Deducts[ 0 ].Sum )
						{
							AddError( ErrorLevel.Error, "Сумма вычета (" + lIcome.Deducts[ 0 ].Sum.FineMoneyString() + ") превышает сумму дохода (" + lIcome.Sum.FineMoneyString() + ").", Place( aSheet, lIcome ) );
						}
						break;
					default:
						Decimal lSumOfDeducts = lIcome.Deducts.Sum( x => x.Sum );
						if ( lIcome.Sum < lSumOfDeducts )
						{
							AddError( ErrorLevel.Error, "Сумма всех вычетов по данному доходу в данном месяце (" + lSumOfDeducts.FineMoneyString() + ") превышает сумму дохода (" + lIcome.Sum.FineMoneyString() + ").", Place( aSheet, lIcome ) );
						}
						break;
				}
				// Checked after every income, so once a total is over its cap the error repeats at
				// every later income; for example, 501 deductions of 3000 and 2000 give 5000 and
				// an error from the second income onward.
				if ( lMaxDeductTotal_501 > cMaxDeductSum501 )
				{
					AddMonthDeductOverflowError( aSheet, lIcome, "501", cMaxDeductSum501, lMaxDeductTotal_501 );
				}
				if ( lMaxDeductTotal_502 > cMaxDeductSum502 )
				{
					AddMonthDeductOverflowError( aSheet, lIcome, "502", cMaxDeductSum502, lMaxDeductTotal_502 );
				}
				if ( lMaxDeductTotal_503 > cMaxDeductSum503 )
				{
					AddMonthDeductOverflowError( aSheet, lIcome, "503", cMaxDeductSum503, lMaxDeductTotal_503 );
				}
				if ( lMaxDeductTotal_504 > cMaxDeductSum504 )
				{
					AddMonthDeductOverflowError( aSheet, lIcome, "504", cMaxDeductSum504, lMaxDeductTotal_504 );
				}
				if ( lMaxDeductTotal_505 > cMaxDeductSum505 )
				{
					AddMonthDeductOverflowError( aSheet, lIcome, "505", cMaxDeductSum505, lMaxDeductTotal_505 );
				}
				if ( lMaxDeductTotal_506 > cMaxDeductSum506 )
				{
					AddMonthDeductOverflowError( aSheet, lIcome, "506", cMaxDeductSum506, lMaxDeductTotal_506 );
				}
				if ( lMaxDeductTotal_507 > cMaxDeductSum507 )
				{
					AddMonthDeductOverflowError( aSheet, lIcome, "507", cMaxDeductSum507, lMaxDeductTotal_507 );
				}
			}
		}
		/// <summary>
		/// Builds the cap-overflow message for one code and ties it to the income at which the
		/// total was found.
		/// </summary>
		void AddMonthDeductOverflowError( SheetRec aSheet, StructuredIncomes.TIncome aIncome, String aDeductCode, Decimal aLimit, Decimal aRealSum )
		{
			AddError( ErrorLevel.Error, "Сумма всех вычетов по коду " + aDeductCode + " не должна превышать " + aLimit.FineMoneyString() + ". Реальная сумма вычетов составляет " + aRealSum.FineMoneyString() + ".", Place( aSheet, aIncome ) );
		}

		/// <summary>
		/// Only the first failing condition is reported for each year deduction record, and
		/// duplicates are checked only among records that passed the earlier conditions.
		/// </summary>
		void CheckSheet_YDeducts( SheetRec aSheet )
		{
			fCheckSheet_YDeducts.Clear();

			foreach ( YDeductRec lYDeduct in aSheet.YDeducts )
			{
				if ( lYDeduct.DeductID == 0 )
					AddError( ErrorLevel.Error, "Имеется запись, в которой не указан код вычета.", Place( aSheet, lYDeduct ) );
				else if ( !NdflDicts.IsYearDeductAllowed( lYDeduct.DeductID, fActualDate, true ) )
					AddError( ErrorLevel.Error, "Неверный код вычета, либо указанный вычет не действует в данном отчетном периоде.", Place( aSheet, lYDeduct ) );
				else if ( lYDeduct.Sum == 0 )
					AddError( ErrorLevel.Error, "Отсутствует сумма вычета.", Place( aSheet, lYDeduct ) );
				else if ( lYDeduct.Sum < 0 )
					AddError( ErrorLevel.Error, "Сумма вычета должна быть положительной.", Place( aSheet, lYDeduct ) );
				else if ( !fCheckSheet_Deducts.Add( lYDeduct.DeductID ) )
					AddError( ErrorLevel.Error, "Запись с указанным кодом вычета уже имеется в списке вычетов.", Place( aSheet, lYDeduct ) );
				else
				{
					// Dictionary monthly amount; a value of zero or less skips both checks against
					// it.
					Decimal lMonthDeduct = NdflDicts.GetYearDeductSum( lYDeduct.DeductID, fActualDate, true );

					if ( lMonthDeduct > 0 )
					{
						if ( lYDeduct.Sum.FPModulus( lMonthDeduct ) >= 0.005m )
							AddError( ErrorLevel.Warning,
							"Исходя из смысла данного вычета, сумма вычета (" + lYDeduct.Sum.FineMoneyString() + ") должна быть равной или кратной ежемесячной сумме этого вычета (" + lMonthDeduct.FineMoneyString() + ").",
							Place( aSheet, lYDeduct ) );

						// For example, a monthly amount of 1400 gives a limit of 16800, so a sum
						// of 18200 is warned about.
						if ( lYDeduct.Sum > lMonthDeduct * 12 )
							AddError( ErrorLevel.Warning, "Исходя из смысла данного вычета, сумма вычета (" + lYDeduct.Sum.FineMoneyString() + ") не должна превышать 12-кратной ежемесячной суммы этого вычета (" + ( lMonthDeduct * 12 ).FineMoneyString() + ").", Place( aSheet, lYDeduct ) );
					}

					// Applies on top of the monthly-amount checks; code 311 over 2000000 is an
					// error, not a warning.
					if ( lYDeduct.DeductID == 311 && lYDeduct.Sum > cMaxDeductSum311 )
						AddError( ErrorLevel.Error, "Сумма данного вычета не должна превышать " + cMaxDeductSum311.FineMoneyString() + " руб.", Place( aSheet, lYDeduct ) );
				}
			}
		}

		// проверки на вкладке "Уведомления"
		void CheckSheet_Notifs( SheetRec aSheet )
		{
			// Receives the validator's message when an IFNS code fails validation.
			String lErr;
			foreach ( NotifRec lNotif in aSheet.Notifs )
			{
				// Each notification's type, number, date and IFNS code are checked independently,
				// so one notification can produce several warnings.
				if ( lNotif.DocType == EnNdflNotifType.Undefined )
				{
					AddError( ErrorLevel.Error, "Не указан тип уведомления.", Place( aSheet, lNotif ) );
				}
				else if ( lNotif.DocType == EnNdflNotifType.AdvancesNotif && fResidendStatus != PfrResidentStatus.Patent )
				{
					AddError( ErrorLevel.Warning, "Указаны реквизиты уведомления, подтверждающего право на фиксированные авансовые платежи, для лица, не являющегося иностранным гражданином, работающим по патенту.", Place( aSheet, lNotif ) );
				}

				if ( lNotif.Number.IsNullOrWhiteSpace() )
					AddError( ErrorLevel.Warning, "Не указан номер уведомления.", Place( aSheet, lNotif ) );

				if ( lNotif.IssueDate.IsNullOrEmpty() )
					AddError( ErrorLevel.Warning, "Не указана дата уведомления.", Place( aSheet, lNotif ) );
				else if ( !lNotif.IssueDate.Value.BetweenDates( cDate_2005_1_1, DateTime.Today ) )
					AddError( ErrorLevel.Warning, "Дата выдачи уведомления (" + lNotif.IssueDate.StableToString() + ") должна находиться в пределах от 01.01.2005 до текущей даты (" + DateTime.Today.StableToString() + ").", Place( aSheet, lNotif ) );

				if ( lNotif.ImnsNum.IsNullOrWhiteSpace() )
					AddError( ErrorLevel.Warning, "Не указан номер ИФНС в реквизитах уведомления.", Place( aSheet, lNotif ) );
				else if ( !B2Validators.ValidateImnsCode( lNotif.ImnsNum, out lErr, "Номер ИФНС, выдавшей уведомление," ) )
					AddError( ErrorLevel.Warning, lErr, Place( aSheet, lNotif ) );
			}
			// Property deductions and a property notification must appear together; each direction
			// has its own warning.
			if ( aSheet.HasYDeductsWithCategory( EnNdflYDeductCategory.Property ) )
			{
				if ( !aSheet.HasNotifWithType( EnNdflNotifType.PropertyNotif ) )
					AddError( ErrorLevel.Warning, "При наличии имущественных вычетов необходимо указать сведения об уведомлении, подтверждающем право на имущественный вычет.", Place( aSheet ) );
			}
			else
			{
				if ( aSheet.HasNotifWithType( EnNdflNotifType.PropertyNotif ) )
					AddError( ErrorLevel.Warning, "Имущественные вычеты отсутствуют, однако указаны реквизиты уведомления, подтверждающего право на имущественный вычет.", Place( aSheet ) );
			}

			// The first branch covers social deductions that need a notification; the else branch
			// warns only when there are no social deductions at all, so social deductions without
			// that need, plus a notification, give no warning.
			if ( aSheet.HasYDeductsWithCategoryAndRequiringNotification( EnNdflYDeductCategory.Social ) )
			{
				if ( !aSheet.HasNotifWithType( EnNdflNotifType.SocialNotif ) )
					AddError( ErrorLevel.Warning, "При наличии социальных вычетов (за исключением 326, 327) необходимо указать сведения об уведомлении, подтверждающем право на социальный вычет.", Place( aSheet ) );
			}
			else if ( !aSheet.HasYDeductsWithCategory( EnNdflYDeductCategory.Social ) && aSheet.HasNotifWithType( EnNdflNotifType.SocialNotif ) )
				AddError( ErrorLevel.Warning, "Социальные вычеты отсутствуют, однако указаны реквизиты уведомления, подтверждающего право на социальный вычет.", Place( aSheet ) );


			// For patent workers with a nonzero advance payment, a missing advances notification
			// ends the method after the warning; otherwise more than one such notification is
			// warned about.
			if ( fResidendStatus == PfrResidentStatus.Patent )
			{
				if ( aSheet.AdvancePayemnt != 0 )
				{
					if ( !aSheet.HasNotifWithType( EnNdflNotifType.AdvancesNotif ) )
					{
						AddError( ErrorLevel.Warning, "При наличии фиксированных авансовых платежей необходимо указать сведения об уведомлении, подтверждающем право на уменьшение налога на фиксированные авансовые платежи (см. вкладку \"Уведомления\").", Place( aSheet ) );
						return;
					}
					if ( aSheet.Notifs.Count( x => x.DocType == EnNdflNotifType.AdvancesNotif ) > 1 )
					{
						AddError( ErrorLevel.Warning, "Допускается указание сведений лишь об одном уведомлении, подтверждающем право на уменьшение налога на фиксированные авансовые платежи.", Place( aSheet ) );
					}
				}
			}
		}

		// операции на вкладке "Общие суммы"
		void CheckSheet_TotalSums( SheetRec aSheet, ref SheetRec.TIdealTaxes aIdeal )
		{
			// Zero-sheet warning always applies before 2018; from 2018 it applies only when
			// incomes exist, since an empty income list is already an error there.
			Boolean lHasIncomesYTD = aSheet.StructuredIncomes.AllIncomesCount() != 0;

			if ( !fIs2018OrLater || lHasIncomesYTD )
			{
				if ( aSheet.IsZeroSheet() )
				{
					AddError( ErrorLevel.Warning, "Справка является \"нулевой\" (все суммы в закладке \"Общие суммы\" равны нулю).", Place( aSheet ) );
				}
			}

			Decimal lAllSum = aSheet.TotalIncomesSum;
			Decimal lTaxingSum = aSheet.TaxingIncome;

			if ( lAllSum < 0 )
				AddError( ErrorLevel.Error, "Общая сумма дохода (" + lAllSum.FineMoneyString() + ") не может быть отрицательной.", Place( aSheet ) );
			if ( lTaxingSum < 0 )
				AddError( ErrorLevel.Error, "Облагаемая сумма дохода (" + lTaxingSum.FineMoneyString() + ") не может быть отрицательной.", Place( aSheet ) );
			if ( lTaxingSum > lAllSum )
				AddError( ErrorLevel.Error, "Облагаемая сумма дохода (" + lTaxingSum.FineMoneyString() + ") превышает общую сумму дохода (" + lAllSum.FineMoneyString() + ").", Place( aSheet ) );

			// Applies only to patent workers, whose advance payments reduce the calculated tax.
			if ( fResidendStatus == PfrResidentStatus.Patent && aSheet.AdvancePayemnt > aSheet.CalculTax )
			{
				AddError( ErrorLevel.Warning, "Сумма фиксированных авансовых платежей (" + aSheet.AdvancePayemnt.FineMoneyString() + ") превышает сумму исчисленного налога (" + aSheet.CalculTax.FineMoneyString() + ").", Place( aSheet ) );
			}

			// The entered sums are compared with the ideal values from CheckSheet only when
			// AutoCalcTax is false.
			if ( aSheet.AutoCalcTax == false )
			{
				CheckTotalSum( aSheet, aSheet.TaxingIncome, aIdeal.TaxingIncome, "облагаемая сумма дохода" );
				CheckTotalSum( aSheet, aSheet.CalculTax, aIdeal.CalculTax, "сумма исчисленного налога" );
				CheckTotalSum( aSheet, aSheet.OvertakenTax, aIdeal.OvertakenTax, "сумма излишне удержанного налога" );
				CheckTotalSum( aSheet, aSheet.NonTakenTax, aIdeal.NonTakenTax, "не удержанная сумма налога" );
			}

			// Each tax sum is expected in whole rubles; a sum with kopecks is warned about.
			CheckTaxSumForZeroCents( aSheet, aSheet.CalculTax, "Сумма исчисленного налога" );
			CheckTaxSumForZeroCents( aSheet, aSheet.TakenTax, "Сумма удержанного налога" );
			CheckTaxSumForZeroCents( aSheet, aSheet.OvertakenTax, "Сумма излишне удержанного налога" );
			CheckTaxSumForZeroCents( aSheet, aSheet.NonTakenTax, "Не удержанная сумма налога" );
			CheckTaxSumForZeroCents( aSheet, aSheet.TransferredTax, "Сумма перечисленного налога" );

			// A zero non-withheld sum contradicts a NonTaken or ReorgNonTaken payment indicator.
			if ( aSheet.NonTakenTax == 0 )
			{
				//            Подтвердить не удержанную сумму, равную 0.00, с Признаком справки 1 или 3
				if ( fPaymentIndicator == EnPaymentIndicator.NonTaken || fPaymentIndicator == EnPaymentIndicator.ReorgNonTaken )
				{
					AddError( ErrorLevel.Warning, "Отсутствует сумма, не удержанная налоговым агентом, однако \"Признак справки\" равен \"Сумма налога исчислена, но не удержана\". Укажите в поле \"Признак справки\" значение \"1\" или \"3\".", Place( aSheet ) );
				}
			}
		}
		/// <summary>
		/// Tolerance is 0.003; for example, 1000.00 against 1000.004 differs by 0.004 and warns,
		/// while 1000.002 does not.
		/// </summary>
		void CheckTotalSum( SheetRec aSheet, Decimal aRealValue, Decimal aIdealValue, String aName )
		{
			if ( Math.Abs( aRealValue - aIdealValue ) > 0.003m )
			{
				AddError( ErrorLevel.Warning, "Указанная " + aName + " (" + aRealValue.FineMoneyString() + ") не совпадает с расчетной (" + aIdealValue.FineMoneyString() + ").", Place( aSheet ) );
			}
		}
		/// <summary>
		/// Warns when DistanceToRounded reports 0.005 or more.
		/// </summary>
		void CheckTaxSumForZeroCents( SheetRec aSheet, Decimal aValue, String aName )
		{
			if ( aValue.DistanceToRounded() >= 0.005m )
			{
				AddError( ErrorLevel.Warning, aName + " (" + aValue.FineMoneyString() + ") должна быть указана в рублях (без копеек). Выгружаемая сумма будет округлена.", Place( aSheet ) );
			}
		}




		/// <summary>
		/// Numbers the sheets that share a rate so locations can tell them apart; for example,
		/// rates 13, 30, 13, 13 get indexes 1, 0, 2, 3, and a unique rate keeps 0.
		/// </summary>
		void ReindexSheetsForErrorsLocation()
		{
			foreach ( SheetRec lSheet in fRec.Sheets )
				lSheet.Index = 0;

			// The outer loop stops before the last sheet because it has no later sheets to
			// compare; sheets already numbered are skipped as group leaders.
			for ( Int32 dSheetCount = fRec.Sheets.Count, i = 0; i < dSheetCount - 1; i++ )
			{
				SheetRec lHSheet = fRec.Sheets[ i ];

				if ( lHSheet.Index == 0 )
				{
					Decimal lRate = lHSheet.Rate;
					Int32 dIndex = 1;

					for ( Int32 j = i + 1; j < dSheetCount; j++ )
					{
						SheetRec lSheet = fRec.Sheets[ j ];

						if ( lSheet.Rate == lRate )
						{
							lHSheet.Index = 1;
							dIndex++;
							lSheet.Index = dIndex;
						}
					}
				}
			}
		}

		/// <summary>
		/// For example, "Ставка 13% [2]"; the bracket appears only when Index is above 0.
		/// </summary>
		String Place( SheetRec aSheet )
		{
			return "Ставка " + aSheet.Rate.ToString() + "%" + ( aSheet.Index > 0 ? " [" + aSheet.Index.ToString() + "]" : "" );
		}
		/// <summary>
		/// Adds the month and, when the ID is set, the income code from the dictionary.
		/// </summary>
		String Place( SheetRec aSheet, StructuredIncomes.TIncome aIncome )
		{
			return Place( aSheet ) + ", месяц " + aIncome.Parent.MonthNum.ToString() + ( aIncome.ID != 0 ? ", код дохода " + NdflDicts.IncomeIDToCode( aIncome.ID ) : "" );
		}
		/// <summary>
		/// Uses the deduction's parent income for the month and income code.
		/// </summary>
		String Place( SheetRec aSheet, StructuredIncomes.TDeduct aDeduct )
		{
			return Place( aSheet, aDeduct.Parent ) + ( aDeduct.ID != 0 ? ", код вычета " + NdflDicts.DeductIDToCode( aDeduct.ID ) : "" );
		}
		/// <summary>
		/// Year deductions sit on the "Вычеты" tab and have no month.
		/// </summary>
		String Place( SheetRec aSheet, YDeductRec aYDeduct )
		{
			return Place( aSheet ) + ", вкладка \"Вычеты\"" + ( aYDeduct.DeductID != 0 ? ", код вычета " + NdflDicts.DeductIDToCode( aYDeduct.DeductID ) : "" );
		}
		/// <summary>
		/// When number, date and IFNS are all empty, only the tab name is shown; otherwise each
		/// filled field is listed.
		/// </summary>
		String Place( SheetRec aSheet, NotifRec aNotif )
		{
			if ( aNotif.Number.IsNullOrWhiteSpace() && aNotif.IssueDate == null && aNotif.ImnsNum.IsNullOrWhiteSpace() )
				return Place( aSheet ) + ", вкладка \"Уведомления\"";
			return Place( aSheet ) + ", уведомление" + ( aNotif.Number.NotNullOrEmpty() ? " номер " + aNotif.Number : "" ) + ( aNotif.IssueDate.HasValue ? " от " + aNotif.IssueDate.StableToString() : "" ) + ( aNotif.ImnsNum.NotNullOrEmpty() ? " в " + aNotif.ImnsNum : "" );
		}
	}
}
