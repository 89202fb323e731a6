/*
 * Helpers for the pension-fund reporting module. They turn rows of an OiDataTable into
 * sub-document records and check that a report stream has the sender's registration number and the
 * receiving agency's code, returning a user-facing message when it does not. They also split a
 * passport series/number string and spread a rounded charge over past periods and three months so
 * that the monthly parts add up exactly to the rounded total. The table converters are lazy
 * iterators, so nothing is read until the caller enumerates the result.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using System;
using System.Collections.Generic;
namespace DrasaVex.Client.Main.Pfr.Utils { 
	//___________________________________________________________________________	
	internal static class PfrUtils {
		//_______________________________________________________________________
		internal static IEnumerable<SubDocBaseItem> TableToBaseSubDocs(OiDataTable aTable) {
			// The columns are looked up once by name, before the loop, and then reused for every
			// row. Because this is an iterator, these lookups run on the first MoveNext, not when
			// the method is called.
			OiDataColumn idColumn = aTable.FindColumn("ID");
			OiDataColumn personIDColumn = aTable.FindColumn("PersonID");
			OiDataColumn subDocTypeColumn = aTable.FindColumn("SubdocType");
			// Each enumeration of the result walks the table's rows again and builds new
			// SubDocBaseItem objects, so enumerating twice gives two independent sets of items.
			foreach (OiDataRow row in aTable.Rows) {
				yield return new SubDocBaseItem {
					ID = row.GetInt64(idColumn),
					PersonID = row.GetGuid(personIDColumn),
					SubDocType = (PfrSubDocType)row.GetInt32(subDocTypeColumn)
				};
			}
		}
		/// <summary>
		/// Returns the number of rows without enumerating them, so it matches the number of items
		/// either converter yields for the same table.
		/// </summary>
		internal static int TableSubDocsCount(OiDataTable aTable) {
			return aTable.RowCount;
		}

		//_______________________________________________________________________
		internal static IEnumerable<SubDocExItem> TableToExSubDocs(OiDataTable aTable) {
			// This is the extended form of TableToBaseSubDocs. The first three columns are read
			// the same way, and personal, period, correction and passport fields are added.
			OiDataColumn idColumn = aTable.FindColumn("ID");
			OiDataColumn personIDColumn = aTable.FindColumn("PersonID");
			OiDataColumn subDocTypeColumn = aTable.FindColumn("SubdocType");
			OiDataColumn surnameColumn = aTable.FindColumn("Surname");
			OiDataColumn nameColumn = aTable.FindColumn("Name");
			OiDataColumn patronymicColumn = aTable.FindColumn("Patronymic");
			OiDataColumn repYearColumn = aTable.FindColumn("RepYear");
			OiDataColumn repMonthColumn = aTable.FindColumn("RepMonth");
			OiDataColumn corrTypeColumn = aTable.FindColumn("CorrType");
			OiDataColumn numColumn = aTable.FindColumn("Num");
			OiDataColumn exData1Column = aTable.FindColumn("ExData1");
			OiDataColumn exData2Column = aTable.FindColumn("ExData2");
			OiDataColumn exData3Column = aTable.FindColumn("ExData3");
			OiDataColumn snilsColumn = aTable.FindColumn("Snils");
			OiDataColumn innColumn = aTable.FindColumn("Inn");
			OiDataColumn birthDateColumn = aTable.FindColumn("BirthDate");
			OiDataColumn paspTypeColumn = aTable.FindColumn("PaspType");
			OiDataColumn paspSeriesColumn = aTable.FindColumn("PaspSeries");
			OiDataColumn paspNumberColumn = aTable.FindColumn("PaspNumber");
			OiDataColumn isAdjustedColumn = aTable.FindColumn("IsAdjusted");

			// Num, BirthDate and PaspType use the GetNu* getters because they become nullable
			// properties. The other numeric columns use the non-nullable getters.
			foreach (OiDataRow row in aTable.Rows) {
				yield return new SubDocExItem {
					ID = row.GetInt64(idColumn),
					PersonID = row.GetGuid(personIDColumn),
					SubDocType = (PfrSubDocType)row.GetInt32(subDocTypeColumn),
					Surname = row.GetString(surnameColumn),
					Name = row.GetString(nameColumn),
					Patronymic = row.GetString(patronymicColumn),
					RepYear = row.GetInt16(repYearColumn),
					RepMonth = row.GetInt8(repMonthColumn),
					CorrType = (PfrCorrType)row.GetInt8(corrTypeColumn),
					Num = row.GetNuInt32(numColumn),
					ExData1 = row.GetString(exData1Column),
					ExData2 = row.GetString(exData2Column),
					ExData3 = row.GetString(exData3Column),
					Snils = row.GetString(snilsColumn),
					Inn = row.GetString(innColumn),
					BirthDate = row.GetNuDateTime(birthDateColumn),
					PaspType = row.GetNuInt32(paspTypeColumn),
					PaspSeries = row.GetString(paspSeriesColumn),
					PaspNumber = row.GetString(paspNumberColumn),
					IsAdjusted = row.GetBool(isAdjustedColumn)
				};
			}
		}
		//_______________________________________________________________________
		internal static bool CheckOrgPfrNumber(Person aPerson, out string rErrorMessage) {
			// The out parameter is set first so the method always leaves it assigned. It stays
			// null only when the method returns true.
			rErrorMessage = null;
			string pfrNumber = aPerson.PfrNumber;
			// A number that is null, empty or only whitespace counts as missing. It is reported
			// with its own message and is never passed to the validator.
			if (pfrNumber.IsNullOrWhiteSpace()) {
				rErrorMessage = "В сведениях налогоплательщика (страхователя) не указан регистрационный номер СФР. Регистрационный номер СФР указывается в окне сведений о налогоплательщике (навигатор, щелкнуть правой кнопкой на нужном налогоплательщике, пункт \"Сведения о налогоплательщике\") на вкладке \"Регистрация\".";
				return false;
			}
			// The validator writes its own message into rErrorMessage. That message is then
			// wrapped with a prefix and a hint on where to correct the number.
			if (!B2Validators.ValidatePfrNumber(pfrNumber, out rErrorMessage, false)) {
				rErrorMessage = "Ошибка регистрационного номера СФР налогоплательщика (страхователя): " + rErrorMessage + " Регистрационный номер СФР можно изменить в окне сведений о налогоплательщике (навигатор, щелкнуть правой кнопкой на нужном налогоплательщике, пункт \"Сведения о налогоплательщике\") на вкладке \"Регистрация\".";
				return false;
			}
			return true;
		}
		//_______________________________________________________________________
		internal static bool CheckAccStreamPfrCode(ReportStream aAccStream, out string rErrorMessage) {
			rErrorMessage = null;
			// The stream may have no receiver of the Pfr agency type. A receiver whose ID is empty
			// is treated the same as having no receiver.
			Contora pfrOrg = aAccStream.ReceiverOfType(StateAgencyType.Pfr);
			if (pfrOrg == null || pfrOrg.ID.IsEmpty()) {
				rErrorMessage = "В сведениях о комплекте отчетности не указано управление СФР. (Для заполнения реквизитов управления СФР найдите значок нужного комплекта отчетности в навигаторе, щелкните правой кнопкой по значку, пункт \"Сведения о комплекте отчетности\".)";
				return false;
			}
			// The code is trimmed before the emptiness check, so a code made only of spaces fails
			// here as well.
			string pfrCode = pfrOrg.Code.XTrim();
			if (pfrCode.IsNullOrEmpty()) {
				rErrorMessage = "В сведениях о комплекте отчетности не указан код УПФР, в который сдается отчетность ПФР. (Для заполнения реквизитов управления ПФР найдите значок нужного комплекта отчетности в навигаторе, щелкните правой кнопкой по значку, пункт \"Сведения о комплекте отчетности\".)";
				return false;
			}

			return true;
		}
		//_______________________________________________________________________
		internal static bool CheckAccStreamForPfrAttributes(ReportStream aAccStream, out string rErrorMessage) {
			rErrorMessage = null;
			// The checks run in order and stop at the first failure. If the sender's number is
			// wrong, the receiver code is not checked, and the caller sees only the first message.
			if (!CheckOrgPfrNumber(aAccStream.Sender, out rErrorMessage)) {
				return false;
			}
			if (!CheckAccStreamPfrCode(aAccStream, out rErrorMessage)) {
				return false;
			}
			return true;
		}

		//_______________________________________________________________________
		public static void SplitPaspSeriesNumber(string aSeriesNumber, out string rSeries, out string rNumber) {
			// The input is trimmed first, so leading or trailing spaces never produce an empty
			// series or number. An input that is null or only whitespace yields two nulls.
			aSeriesNumber = aSeriesNumber.XTrim();
			if (aSeriesNumber.NotNullOrEmpty()) {
				// When SplitTwoTokens splits the value at a space, each part is trimmed again to
				// remove spaces left around the separator.
				if (aSeriesNumber.SplitTwoTokens(' ', out rSeries, out rNumber, true)) {
					rSeries = rSeries.XTrim();
					rNumber = rNumber.XTrim();
				} else {
					// When no split is reported, the whole trimmed value is taken as the number
					// and the series is left null.
					rSeries = null;
					rNumber = aSeriesNumber;
				}
			} else {
				rSeries = null;
				rNumber = null;
			}
		}
		//_______________________________________________________________________
		internal static void CalculateMonthCharges(decimal aBase1, decimal aBase2, decimal aBase3, decimal aBasePast, decimal aRate,
															out decimal rCharge1, out decimal rCharge2, out decimal rCharge3, out decimal rChargePast, out decimal rChargeSum) {
			// The short overloads pass the sum of all four bases as aBaseSum and delegate to the
			// full overload. Those with fewer out parameters compute the same values and then
			// discard the rest.
			CalculateMonthCharges(aBase1, aBase2, aBase3, aBasePast, aBase1 + aBase2 + aBase3 + aBasePast, aRate, out rCharge1, out rCharge2,
									out rCharge3, out rChargePast, out rChargeSum);
		}
		internal static void CalculateMonthCharges(decimal aBase1, decimal aBase2, decimal aBase3, decimal aBasePast, decimal aRate,
														out decimal rCharge1, out decimal rCharge2, out decimal rCharge3, out decimal rChargePast) {
			decimal chargeSum = 0;
			CalculateMonthCharges(aBase1, aBase2, aBase3, aBasePast, aBase1 + aBase2 + aBase3 + aBasePast, aRate, out rCharge1, out rCharge2,
									out rCharge3, out rChargePast, out chargeSum);
		}
		internal static void CalculateMonthCharges(decimal aBase1, decimal aBase2, decimal aBase3, decimal aBasePast, decimal aRate,
															out decimal rCharge1, out decimal rCharge2, out decimal rCharge3) {
			decimal chargeSum = 0;
			decimal chargePast = 0;
			CalculateMonthCharges(aBase1, aBase2, aBase3, aBasePast, aBase1 + aBase2 + aBase3 + aBasePast, aRate, out rCharge1, out rCharge2,
									out rCharge3, out chargePast, out chargeSum);
		}
		/// <summary>
		/// The charge is worked out on running totals: each month's charge is the rounded running
		/// total up to that month minus everything already assigned. This lets the rounding
		/// remainder land in the last month, so past plus the three months always equals
		/// rChargeSum. aBasePast is not read here; the past part is aBaseSum minus the three
		/// months. Math.Round rounds midpoints to even. Example: bases 10.01, 10.01 and 10.01, past
		/// 0, rate 0.22. The sum is 6.61, past is 0, month 1 is 2.20, month 2 is 4.40 − 2.20 = 2.20
		/// and month 3 is 6.61 − 4.40 = 2.21.
		/// </summary>
		internal static void CalculateMonthCharges(decimal aBase1, decimal aBase2, decimal aBase3, decimal aBasePast, decimal aBaseSum, decimal aRate,
														out decimal rCharge1, out decimal rCharge2, out decimal rCharge3, out decimal rChargePast, out decimal rChargeSum
															) {
			// Начислено всего по всем месяцам:
			rChargeSum = Math.Round(aBaseSum * aRate, 2);

			//Прошлые периоды:
			rChargePast = Math.Round((aBaseSum - aBase1 - aBase2 - aBase3) * aRate, 2);

			// В месяц 1:
			rCharge1 = Math.Round(Math.Round((aBaseSum - aBase2 - aBase3) * aRate, 2) - rChargePast, 2);

			// В месяц 2:
			rCharge2 = Math.Round(Math.Round((aBaseSum - aBase3) * aRate, 2) - rChargePast - rCharge1, 2);

			// В месяц 3:
			rCharge3 = Math.Round(Math.Round(aBaseSum * aRate, 2) - rChargePast - rCharge1 - rCharge2, 2);
		}


		//_______________________________________________________________________
		internal static void CalculateMonthChargesTwoply(decimal aBase1, decimal aBase2, decimal aBase3, decimal aBasePast, decimal aRate, decimal aFinalRate,
															out decimal rCharge1, out decimal rCharge2, out decimal rCharge3, out decimal rChargePast, out decimal rChargeSum) {
			CalculateMonthChargesTwoply(aBase1, aBase2, aBase3, aBasePast, aBase1 + aBase2 + aBase3 + aBasePast, aRate, aFinalRate,
									out rCharge1, out rCharge2, out rCharge3, out rChargePast, out rChargeSum);
		}
		internal static void CalculateMonthChargesTwoply(decimal aBase1, decimal aBase2, decimal aBase3, decimal aBasePast, decimal aRate, decimal aFinalRate,
															out decimal rCharge1, out decimal rCharge2, out decimal rCharge3, out decimal rChargePast) {
			decimal chargeSum = 0;
			CalculateMonthChargesTwoply(aBase1, aBase2, aBase3, aBasePast, aBase1 + aBase2 + aBase3 + aBasePast, aRate, aFinalRate,
									out rCharge1, out rCharge2, out rCharge3, out rChargePast, out chargeSum);
		}
		internal static void CalculateMonthChargesTwoply(decimal aBase1, decimal aBase2, decimal aBase3, decimal aBasePast, decimal aRate, decimal aFinalRate,
															out decimal rCharge1, out decimal rCharge2, out decimal rCharge3) {
			decimal chargeSum = 0;
			decimal chargePast = 0;
			CalculateMonthChargesTwoply(aBase1, aBase2, aBase3, aBasePast, aBase1 + aBase2 + aBase3 + aBasePast, aRate, aFinalRate,
									out rCharge1, out rCharge2, out rCharge3, out chargePast, out chargeSum);
		}
		internal static void CalculateMonthChargesTwoply(decimal aBase1, decimal aBase2, decimal aBase3, decimal aBasePast, decimal aBaseSum, decimal aRate, decimal aFinalRate,
															out decimal rCharge1, out decimal rCharge2, out decimal rCharge3, out decimal rChargePast, out decimal rChargeSum) {
			// A final rate of 1 or 0 uses the single-rate calculation. A rate of 0 therefore gives
			// the same result as 1, not zero charges.
			if (aFinalRate == 1 || aFinalRate == 0) {
				CalculateMonthCharges(aBase1, aBase2, aBase3, aBasePast, aBaseSum, aRate,
					out rCharge1, out rCharge2, out rCharge3, out rChargePast, out rChargeSum);
				return;
			}
			// Начислено всего по всем месяцам:
			rChargeSum = Math.Round(aBaseSum * aRate * aFinalRate, 2);

			//Прошлые периоды:
			rChargePast = Math.Round((aBaseSum - aBase1 - aBase2 - aBase3) * aRate * aFinalRate, 2);

			// В месяц 1:
			rCharge1 = Math.Round(Math.Round((aBaseSum - aBase2 - aBase3) * aRate * aFinalRate, 2) - rChargePast, 2);

			// В месяц 2:
			rCharge2 = Math.Round(Math.Round((aBaseSum - aBase3) * aRate * aFinalRate, 2) - rChargePast - rCharge1, 2);

			// В месяц 3:
			rCharge3 = Math.Round(Math.Round(aBaseSum * aRate * aFinalRate, 2) - rChargePast - rCharge1 - rCharge2, 2);
		}

		//_______________________________________________________________________
		internal static void GetYearPeriodTo(int aYear, out DateTime rBeg, out DateTime rEnd) {
			// rEnd is midnight at the start of 31 December, not the end of that day. A year
			// outside 1–9999 makes the DateTime constructor throw ArgumentOutOfRangeException.
			rBeg = new DateTime(aYear, 1,  1);
			rEnd = new DateTime(aYear, 12, 31);
		}

		//_______________________________________________________________________
	}
	//___________________________________________________________________________
}
