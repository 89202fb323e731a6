/*
 * Provides shared plumbing for classes that load report data from Excel into a document: volume
 * lookup, clearing and populating subdocuments, saving records into volumes, storing imported
 * cells, and moving a date to the nearest working day. Every volume operation is gated by
 * HasPfrVolumes, which returns false here, so in this class they do nothing and the getters return
 * null. FindRequiredVolumes fills fMainVolumeID, which ClearDocumentBeforeImport later reads, so
 * it has to run first. The two work-day helpers are static and read only the two fixed date lists.
 */
using System;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
	/// <summary>
	/// Базовый класс для загрузки форматов ЕИС_ЗПВ из файлов MS Excel
	/// </summary>
	internal class ExcelImport_Ndfl_Base : LoggedImportBase
	{
		/// <summary>
		/// Weekend dates that count as working days; a match here wins over the weekend and holiday
		/// checks in both work-day helpers.
		/// </summary>
		private static readonly List<DateTime> cWorkDays = new List<DateTime>
	 {
		 Convert.ToDateTime("20.02.2021", B2Culture.ClientCulture),
		 Convert.ToDateTime("05.03.2022", B2Culture.ClientCulture),
	 };

		/// <summary>
		/// Days off beyond ordinary weekends; entries cover 2021 to 2023 only, so for other years
		/// only Saturdays and Sundays are skipped. The strings are parsed with
		/// B2Culture.ClientCulture, so reading them as day.month.year relies on that culture.
		/// </summary>
		private static readonly List<DateTime> cHoliDays = new List<DateTime>
		 {
			 Convert.ToDateTime("01.01.2021", B2Culture.ClientCulture), // Новый год
			 Convert.ToDateTime("02.01.2021", B2Culture.ClientCulture), // Новый год
			 Convert.ToDateTime("03.01.2021", B2Culture.ClientCulture), // Новый год
			 Convert.ToDateTime("04.01.2021", B2Culture.ClientCulture), // Новый год
			 Convert.ToDateTime("05.01.2021", B2Culture.ClientCulture), // Новый год
			 Convert.ToDateTime("06.01.2021", B2Culture.ClientCulture), // Новый год
			 Convert.ToDateTime("07.01.2021", B2Culture.ClientCulture), // Новый год
			 Convert.ToDateTime("08.01.2021", B2Culture.ClientCulture), // Новый год
			 Convert.ToDateTime("22.02.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("23.02.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("08.03.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("01.05.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("03.05.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("09.05.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("10.05.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("12.06.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("14.06.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("04.11.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("05.11.2021", B2Culture.ClientCulture), 
			 Convert.ToDateTime("31.12.2021", B2Culture.ClientCulture),
			 
			Convert.ToDateTime("01.01.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("02.01.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("03.01.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("04.01.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("05.01.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("06.01.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("07.01.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("08.01.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("23.02.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("07.03.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("08.03.2022", B2Culture.ClientCulture),
			 Convert.ToDateTime("01.05.2022", B2Culture.ClientCulture),
			 Convert.ToDateTime("02.05.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("03.05.2022", B2Culture.ClientCulture),
			 Convert.ToDateTime("09.05.2022", B2Culture.ClientCulture),
			 Convert.ToDateTime("10.05.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("12.06.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("13.06.2022", B2Culture.ClientCulture), 
			 Convert.ToDateTime("04.11.2022", B2Culture.ClientCulture), 
			 
			 Convert.ToDateTime("01.01.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("02.01.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("03.01.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("04.01.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("05.01.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("06.01.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("07.01.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("08.01.2023", B2Culture.ClientCulture), 
			 
			 Convert.ToDateTime("23.02.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("24.02.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("08.03.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("01.05.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("08.05.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("09.05.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("12.06.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("04.11.2023", B2Culture.ClientCulture), 
			 Convert.ToDateTime("06.11.2023", B2Culture.ClientCulture), 

		 };

		protected string fFileName;
		protected DocSlot fDoc;
		protected PfrDocContext fDocContext;
		protected Guid fEmployerID;

		/// <summary>
		/// Filled by FindRequiredVolumes; both stay 0 while HasPfrVolumes is false or before that
		/// call.
		/// </summary>
		protected int fMainVolumeID;
		protected int fStaticVolumeID;

		protected bool fIsAppendingImport;

		public bool IsAppendingImport
		{
			get
			{
				return fIsAppendingImport;
			}
			set
			{
				fIsAppendingImport = value;
			}
		}

		/// <summary>
		/// Created on demand by EnsureKprCellsCreated; SaveKprCells requires it to be an
		/// ImpCellsStorage.
		/// </summary>
		protected IKprCellsStorage fKprCells;

		/// <summary>
		/// Single switch for all volume work in this class; an override returning true turns on
		/// volume lookup, clearing, population and subdoc saving.
		/// </summary>
		protected virtual bool HasPfrVolumes()
		{
			return false;
		}

		/// <summary>
		/// Проверяет наличие обязательных томов и запоминает идентификаторы найденных системных томов
		/// </summary>
		protected virtual void FindRequiredVolumes()
		{
			if(HasPfrVolumes())
			{
				// Only a 0 main volume ID is treated as fatal; a 0 static volume ID passes without
				// an error.
				fMainVolumeID =
					fDocContext.FindVolumeByCode("main");
				fStaticVolumeID =
					 fDocContext.FindVolumeByCode("static");

				if(fMainVolumeID == 0)
				{
					throw CriticalError("Не удается найти основной том документа. Загрузка невозможна.");
				}
			}
		}

		protected virtual void PopulateDocumentIfNeed()
		{
			if(HasPfrVolumes())
			{
				// если ничего не приходит из файла,
				// нам нужно добавить все необходимые подсерии
				// чтобы грузить данные из файла

				if(fDocContext.DocImplementer == null)
				{
					throw CriticalError("Не удается найти обработчик для данной отчетной формы.");
				}
				// Fails with a critical error when the context has no implementer, since adding
				// the needed subdocuments is delegated to it.
				fDocContext.DocImplementer.AddNecessarySubDocs(fDocContext);
			}
		}

		/// <summary>
		/// Чистит том перед импортом
		/// </summary>
		protected virtual void ClearDocumentBeforeImport()
		{
			if(HasPfrVolumes())
			{
				// Deletes by fMainVolumeID, so FindRequiredVolumes must have run first; otherwise
				// the call receives volume 0.
				WcfPfrDocQueries.DeleteAllSubDocs_Solo(fDocContext.DbName,
					(int)fMainVolumeID);
			}
		}

		/// <summary>
		/// Выполняется перед импортом, если выбрана опция "Дополнить текущий документ"
		/// </summary>
		protected virtual void PrepareDocumentBeforeAppendingImport()
		{
			// По умолчанию - ничего не делаем
		}

		protected virtual void FinalizeImport()
		{
			// действие на завершающем этапе
		}

		#region Save

		/// <summary>
		/// Сохраняет НОВЫЙ том, уникальный для данного документа (MAIN и т.п.).
		/// </summary>
		protected void SaveImportedSubdoc(PfrSubDocType aSubDocType,
												ISDRootRecord aRecord, int aVolumeId)
		{
			if(HasPfrVolumes())
			{
				// Always passes Guid.Empty as the replaced subdoc ID, so callers cannot name a
				// subdoc to replace through this method.
				Guid replacedSubdocId = Guid.Empty;
				fDocContext.SaveNewSubDoc_WithContent(aVolumeId, aSubDocType, replacedSubdocId, aRecord);
			}
		}

		#endregion

		#region Методы для работы со специальными томами отчетной формы

		protected void SetSpecialSubdoc(string aVolumeCode,
				PfrSubDocType aSubDocType, ISDRootRecord aRecord)
		{
			if(HasPfrVolumes())
			{
				fDocContext.SetSpecialSubdoc(aVolumeCode, aSubDocType, aRecord);
			}
		}

		/// <summary>
		/// Returns null whenever HasPfrVolumes is false, so callers must handle null regardless of
		/// what the document holds.
		/// </summary>
		protected ISDRootRecord GetSpecialSubdoc(string aVolumeCode,
					 PfrSubDocType aSubDocType)
		{
			if(HasPfrVolumes())
			{
				return fDocContext.GetSpecialSubdoc(aVolumeCode, aSubDocType, false);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Same gating as GetSpecialSubdoc but goes through the context's editing accessor; null
		/// when volumes are off.
		/// </summary>
		protected ISDRootRecord GetSpecialSubdocForEditing(string aVolumeCode,
					 PfrSubDocType aSubDocType)
		{
			if(HasPfrVolumes())
			{
				return fDocContext.GetSpecialSubdocForEditing(aVolumeCode, aSubDocType, false);
			}
			else
			{
				return null;
			}
		}

		#endregion

		#region KPR

		protected void EnsureKprCellsCreated()
		{
			// Keeps any instance already assigned, so repeated calls share one storage.
			if(fKprCells == null)
			{
				fKprCells = new ImpCellsStorage();
			}
		}

		protected void SaveKprCells()
		{
			EnsureKprCellsCreated();
			// Direct cast: if fKprCells holds another IKprCellsStorage implementation, this throws
			// InvalidCastException.
			ImpCellsStorage impCells = (ImpCellsStorage)fKprCells;

			string errStr;
			// Saves into the document given by fDoc.ID and its form number; a false return aborts
			// the import with the storage's error text plus a suffix.
			if(impCells.SaveToExistingDoc(fDoc.ID, fDoc.DocForm.FormNum, out errStr) == false)
			{
				throw CriticalError(errStr + ". Загрузка прервана.");
			}
		}
		#endregion KPR

		#region ЕИС_ЗПВ

		/// <summary>
		/// Walks forward one day at a time until it reaches a listed working day or a weekday not
		/// in cHoliDays. Example: 01.01.2021 is a Friday holiday, 02–08.01 are weekend or listed
		/// holidays, 09–10.01 are a weekend, so the result is 11.01.2021. A date already in
		/// cWorkDays, such as Saturday 20.02.2021, comes back unchanged.
		/// </summary>
		public static DateTime GetCurrentOrNextWorkDay(DateTime aDate)
		{
			while(true)
			{
				// Выходной объявлен рабочим днем
				if(cWorkDays.Contains(aDate)) return aDate;

				DayOfWeek weekdayNum = aDate.DayOfWeek;
				// List lookups use full DateTime equality, so a date with a non-midnight time
				// never matches either list and only the weekend test applies to it.
				if(weekdayNum != DayOfWeek.Saturday &&
					weekdayNum != DayOfWeek.Sunday &&
					cHoliDays.Contains(aDate) == false)
				{
					return aDate;
				}

				// Terminates because every week has weekdays and the holiday list is finite.
				aDate = aDate.AddDays(1);
			}
		}

		/// <summary>
		/// Mirror of GetCurrentOrNextWorkDay moving backward. Example: from Sunday 10.01.2021 it
		/// passes the weekend 09–10.01 and the holidays 01–08.01, then returns Thursday 31.12.2020,
		/// which no list names.
		/// </summary>
		public static DateTime GetCurrentOrPrevWorkDay(DateTime aDate)
		{
			while(true)
			{
				//выходной объявлен рабочим днем
				if(cWorkDays.Contains(aDate)) return aDate;

				DayOfWeek weekdayNum = aDate.DayOfWeek;
				if(weekdayNum != DayOfWeek.Saturday &&
					weekdayNum != DayOfWeek.Sunday && cHoliDays.Contains(aDate) == false)
				{
					return aDate;
				}

				// Steps back one day, with the same stopping rules as the forward walk.
				aDate = aDate.AddDays(-1);
			}
		}

		#endregion

	}
}
