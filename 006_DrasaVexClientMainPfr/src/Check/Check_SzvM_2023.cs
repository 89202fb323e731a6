/*
 * Validates 2023-format staff report records against the document's own period. DoChecking stops
 * with a critical error when the document has no begin date, calls EnsureKprPartLoaded, takes the
 * actual-period fields straight from the document's begin and end dates and records the correction
 * flag. It then runs CheckPersonalRecords, which walks the SzvMData2023 subdocuments of the "main"
 * area with progress and stop handling and checks each record's name, SNILS and INN.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Check
{
	/////////////////////////////////////////////////////////////////////////////////////////////
	//
	// Проверки для новых СВЗ-М
	//
	/////////////////////////////////////////////////////////////////////////////////////////////
	internal class Check_SzvM_2023 : PfrCheckBase
	{
		/// <summary>
		/// Record being checked in the loop; it is null before and after CheckPersonalRecords.
		/// </summary>
		private RootRec fRec;
		/// <summary>
		/// Set from fDoc.IsCorrection() in DoChecking before any record is checked.
		/// </summary>
		private bool fIsCorrection;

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

			// Runs only after the period has been validated and before the actual-period fields
			// are set.
			EnsureKprPartLoaded();

			// Фактический период
			fActualDate = fDoc.Period.BeginDate.Denull();
			fActualYear = fActualDate.Year;
			fActualMonth = fActualDate.Month;
			fActualBeg = fDoc.Period.BeginDate.Denull();
			fActualEnd = fDoc.Period.EndDate.Denull();
			// Проверка признака корректировки документа
			fIsCorrection = fDoc.IsCorrection();
			//
			CheckPersonalRecords();
		}
		private void CheckPersonalRecords()
		{
			PfrDocContext.QuerySubdocsCollection vPersrecs = fDocContext.QuerySubdocs("main", new List<PfrSubDocType>() { PfrSubDocType.SzvMData2023 }, false);
			int vSubdocsCount = vPersrecs.Count;
			int vCounter = 0;
			fProgressBlock.Position = 0.1;
			foreach (SubDocBaseItem vItem in vPersrecs)
			{
				vCounter++;
				// Same progress formula as a share of count plus one; with 9 records the first
				// step gives 0.1 + 0.9 / 10 = 0.19.
				fProgressBlock.Position = (0.1 + 0.9 * vCounter / (vSubdocsCount + 1));
				if (fProgressBlock.IsStopPressed(true))
				{
					throw UserBreak();
				}
				RootRec vRec = fDocContext.ReadSubDoc(vItem.ID, false) as RootRec;
				fRec = vRec;
				SetCurentSubDoc(vItem.ID, vItem.PersonID, vRec);

				// Either surname or name is enough, a missing INN is checked with
				// InnRequiredWarning, and a repeated SNILS or INN is reported at Critical level.
				CheckFio(vRec.Surname, vRec.Name, vRec.Patronymic, EnFioCheck.SurnameOrNameRequired);
				CheckSnils(vRec.Snils, EnSnilsCheck.None);
				CheckSnilsForUniquity(vRec.Snils, ErrorLevel.Critical);
				CheckInn(vRec.Inn, EnInnCheck.InnRequiredWarning);
				CheckInnForUniquity(vRec.Inn, ErrorLevel.Critical);
			}
			fRec = null;
			UnsetCurrentSubDoc();
		}
	}
}
