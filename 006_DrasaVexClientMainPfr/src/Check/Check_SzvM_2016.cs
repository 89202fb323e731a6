/*
 * Validates a 2016-format monthly staff report by first fixing the period to check against, then
 * checking the title sheet, then checking each person record. DoChecking stops with a critical
 * error when the document has no begin date. It then reads the title sheet from the "static" area
 * and derives the actual period from the document's year and end month, unless an additional or
 * cancelling title sheet supplies a valid year and month. The actual-period fields are filled
 * before CheckForPfrAttributes, CheckOptRecord and CheckPersonalRecords run. CheckPersonalRecords
 * walks the SzvMData subdocuments, updating progress, honouring the stop button and running name,
 * SNILS and INN checks, with uniqueness tracking started at the top of DoChecking.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2016;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Check
{
	internal class Check_SzvM_2016 : PfrCheckBase
	{
		/// <summary>
		/// Record being checked inside CheckPersonalRecords; it is replaced for each subdocument
		/// and set back to null once the loop ends.
		/// </summary>
		private Concrete.SzvM.SzvM_2016.RootRec fRec;
		/// <summary>
		/// Title sheet read in DoChecking; it is null when no header subdocument comes back or it
		/// is not of this type, and CheckOptRecord then reports it as missing.
		/// </summary>
		private Concrete.SzvM.SzvMOpt_2016.RootRec fOptRec;

		///////////////////////////////////////////////////////////////////////////////////
		//
		// Переопределенные солиции
		//
		///////////////////////////////////////////////////////////////////////////////////

		protected override void DoChecking()
		{
			fProgressBlock.SetAppearance(true, 1, 0);
			fProgressBlock.StopEnabled = true;
			fProgressBlock.Position = 0;
			//
			InitInnSnilsUniqueChecking();
			// Проверка верна только при условии,
			// когда период указан верно и на должном уровне
			if (fDoc.Period.BeginDate.IsNullOrEmpty())
			{
				throw CriticalError("Не удаётся определить отчетный период проверяемого документа. Проверка невозможна.");
			}
			// Корректироветки...
			fOptRec = fDocContext.GetSpecialSubdoc("static", PfrSubDocType.SzvMHeader, false) as Concrete.SzvM.SzvMOpt_2016.RootRec;
			// Defaults to the document's own period; the title sheet may override it below, but
			// only when its year is positive and its month lies between 1 and 12.
			fCorrYear = fDoc.Period.Year;
			fCorrMonth = fDoc.Period.EndDate.Denull().Month;
			if (fOptRec != null)
			{
				switch (fOptRec.CorrType)
				{
					case PfrCorrType.Additional:
					case PfrCorrType.Cancelling:
						// Example: CorrType Additional with CorrYear 2017 and CorrMonth 3 makes
						// the actual period March 2017; CorrMonth 13 or CorrYear 0 keeps the
						// document's own period, and CheckOptRecord reports the bad value later.
						if (fOptRec.CorrYear > 0 && fOptRec.CorrMonth > 0 && fOptRec.CorrMonth <= 12)
						{
							fCorrYear = fOptRec.CorrYear;
							fCorrMonth = fOptRec.CorrMonth;
						}
						break;
				}
			}

			// Фактический период
			fActualDate = new DateTime(fCorrYear, fCorrMonth, 1);
			fActualYear = fCorrYear;
			fActualMonth = fCorrMonth;
			fActualBeg = new DateTime(fCorrYear, fCorrMonth, 1);
			fActualEnd = Stuff.EndOfMonth(fCorrYear, fCorrMonth);
			//
			CheckForPfrAttributes();
			// CheckOptRecord runs even when fOptRec is null, so a missing title sheet is reported
			// rather than skipped.
			CheckOptRecord();
			CheckPersonalRecords();
		}
		private void CheckOptRecord()
		{
			if (fOptRec == null)
			{
				// A missing title sheet yields this single error, and no year or month checks
				// follow.
				AddStdError("Вкладка \"Титульный лист\"", ErrorLevel.Error, "Не найдены сведения из титульного листа.");
				return;
			}
			switch (fOptRec.CorrType)
			{
				// Original and unmarked reports carry no correction period, so their year and
				// month are not checked.
				case PfrCorrType.Source:
				case PfrCorrType.None:
					break;
				case PfrCorrType.Additional:
				case PfrCorrType.Cancelling:
					// Проверяем год и месяц корректировки
					if (fOptRec.CorrYear == 0)
					{
						AddStdError("Вкладка \"Титульный лист\"", ErrorLevel.Error, "Не указан год отчетного периода.");
					}
					else if (fOptRec.CorrYear < 2016)
					{
						AddStdError("Вкладка \"Титульный лист\"", ErrorLevel.Error, "Год отчетного периода должен быть не меньше 2016.");
					}
					if (fOptRec.CorrMonth == 0)
					{
						AddStdError("Вкладка \"Титульный лист\"", ErrorLevel.Error, "Не указан месяц отчетного периода.");
					}
					else if (fOptRec.CorrMonth < 1 || fOptRec.CorrMonth > 12)
					{
						AddStdError("Вкладка \"Титульный лист\"", ErrorLevel.Error, "Месяц отчетного периода должен быть в пределах от 1 до 12.");
					}
					break;
				default:
					break;
			}
		}
		private void CheckPersonalRecords()
		{
			// Only SzvMData subdocuments from the "main" area are checked here.
			PfrDocContext.QuerySubdocsCollection vPersrecs = fDocContext.QuerySubdocs("main", new List<PfrSubDocType>() { PfrSubDocType.SzvMData }, false);
			int vSubdocsCount = vPersrecs.Count;
			int vCounter = 0;
			fProgressBlock.Position = 0.1;
			foreach (SubDocBaseItem vItem in vPersrecs)
			{
				vCounter++;
				// Progress starts at 0.1 and each record adds its share of the remaining 0.9 over
				// count plus one, so it never reaches 1; with 4 records it goes 0.28, 0.46, 0.64,
				// 0.82.
				fProgressBlock.Position = (0.1 + 0.9 * vCounter / (vSubdocsCount + 1));
				// The stop button is checked before each record is read; UserBreak ends the whole
				// check.
				if (fProgressBlock.IsStopPressed(true))
				{
					throw UserBreak();
				}
				Concrete.SzvM.SzvM_2016.RootRec vRec = fDocContext.ReadSubDoc(vItem.ID, false) as Concrete.SzvM.SzvM_2016.RootRec;
				fRec = vRec;
				// The checks below run after this record is made the current subdocument.
				SetCurentSubDoc(vItem.ID, vItem.PersonID, vRec);

				// Under the 2016 rules, both surname and name are required, and a SNILS or INN
				// repeated across records is reported at Error level.
				CheckFio(vRec.Surname, vRec.Name, vRec.Patronymic, EnFioCheck.SurnameAndNameRequired);
				CheckSnils(vRec.Snils, EnSnilsCheck.None);
				CheckSnilsForUniquity(vRec.Snils, ErrorLevel.Error);
				CheckInn(vRec.Inn, EnInnCheck.None);
				CheckInnForUniquity(vRec.Inn, ErrorLevel.Error);
			}
			fRec = null;
			UnsetCurrentSubDoc();
		}
	}
}
