/*
 * Implements the per-person income subdocument of the 2025 RSV. It creates the subdocument's
 * records and shared box, fills a new record for a person, tells person linking which cells
 * identify that person, and routes raw export. PopulateNewSubDoc seeds a new record either from
 * the matching subdoc of the preceding corrected document or from the "static" options record. It
 * then overwrites the identity fields from the person. The options record is kept in
 * TPopulateCache, so a cache passed through aBatchCache avoids fetching it again for every person.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
	/// <summary>
	/// Подразделы данных (данных о доходах) для РСВ.
	/// </summary>
	class ImplSubDoc_Data : IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer, IPfrRawSubDocExporter
	{
		#region IPfrSubDocImplementer Members

		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
		{
			// The box is cached under the class name; the false flag separates it from the options
			// box, which is built with true.
			return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(false));
		}

		public ISDRootRecord CreateRecord()
		{
			return new RootRec(false);
		}

		public void PopulateNewSubDoc(
			ISDRootRecord aRecord,
			PfrDocContext aDocContext,
			TrPfrPerson aPfrPerson,
			Boolean aBatchMode,
			ref Object aBatchCache)
		{
			RootRec xRec = aRecord as RootRec;

			TPopulateCache xCache = PopulateNewSubdocCacheBase<TPopulateCache>.GetPopulateCache(aBatchMode, ref aBatchCache);
			// The options record is looked up only while the cache has none; this happens before
			// the person null check, so even a call without a person fills the cache.
			if (xCache.OptionsRec == null)
				xCache.OptionsRec = aDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2025, false) as RootRec;
			// Without a person, the record is left exactly as CreateRecord made it.
			if (aPfrPerson == null)
				return;
			RootRec xOptionsRec = xCache.OptionsRec;

			bool DataWasCopied = false;
			// Проверяем, надо ли копировать значения родительского документа
			if (xOptionsRec != null)
			{
				//Подставляем данные из подраздела исходного.
				if (xOptionsRec.CopyCorrOrigin)
				{
					// Copying from the predecessor happens only when the options ask for it and
					// the current document is a correction.
					bool xCorrDoc = aDocContext.Doc.IsCorrection();
					if (xCorrDoc)
					{

						// The lookup uses the document, stream, period and person ids; a null
						// result means there is no earlier subdoc, and the code falls back to
						// copying the options.
						PreceededSubDocInfo xInfo =
							WcfPfrFormQueries.Rsv2025_GetPreceededCorrectedSubDoc(
							aDocContext.Doc.ID, aDocContext.Doc.Stream.ID, aDocContext.Doc.Period.ID,
							aPfrPerson.Id, null);

						if (xInfo != null)
						{
							PfrDocContext.ReadSubDocContentFromAnotherSubDoc(xRec, xInfo.DbNo, xInfo.SubDocID);
							DataWasCopied = true;
						}
					}
				}
				// In the fallback, all option contents are copied, then CopyCorrOrigin and
				// ExportAllMonths are cleared, so a person record never carries those flags;
				// options created with CopyCorrOrigin set to true still yield false here.
				if (!DataWasCopied)
				{
					xRec.AssignFrom(xCache.OptionsRec);
					xRec.CopyCorrOrigin = false;
					xRec.ExportAllMonths = false;
				}
			}

			// Копируем фио
			if (aPfrPerson != null)
			{
				xRec.Surname = aPfrPerson.Surname;
				xRec.Name = aPfrPerson.Name;
				xRec.Patronymic = aPfrPerson.Patronymic;
				xRec.Inn = aPfrPerson.Inn;
				xRec.Snils = aPfrPerson.Snils;
				xRec.BirthDate = aPfrPerson.BirthDate;
				xRec.CitizenshipID = aPfrPerson.CitizenshipCountryId;
				xRec.Gender = aPfrPerson.Gender;
				// Passport fields are set only when the person has a passport; series and number
				// are joined into one field with a space separator.
				if (aPfrPerson.Passport != null)
				{
					xRec.CertType = aPfrPerson.Passport.PassportTypeId;
					xRec.SeriesNumber = Stuff.Combine(aPfrPerson.Passport.Series, " ", aPfrPerson.Passport.Number);
				}
			}

		}

		/// <summary>
		/// Является ли этот подраздел "специальным".
		/// </summary>
		public bool IsSpecial()
		{
			return false;
		}

		public SubDocCaptionRule CaptionRule()
		{
			return SubDocCaptionRule.Fio;
		}

		/// <summary>
		/// Определяет заголовок этого подраздела.
		/// </summary>
		/// <returns></returns>
		public string GetCaption(ISubDocExItem aItem = null)
		{
			return null;
		}

		public int GetSortWeight()
		{
			return 0;
		}

		/// <summary>
		/// Возможность копирования.
		/// </summary>
		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
		{
			return true;
		}

		#endregion

		#region IPfrSubDocPersonLinkingImplementer Members

		/// <summary>
		/// This flag set matches the cell keys and FillPerson below, where series and number live
		/// in a single combined cell, hence IsPassportSeparated is false.
		/// </summary>
		PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
		{
			return
				PersonLinkFieldSet.HasSnils |
				PersonLinkFieldSet.HasInn |
				PersonLinkFieldSet.HasBirthDate |
				PersonLinkFieldSet.PassportCombinedSerAndNum |
				PersonLinkFieldSet.HasCitizenship |
				PersonLinkFieldSet.HasGender
			;
		}

		/// <summary>
		/// Cells loaded for linking; the name parts come from the express fields instead.
		/// </summary>
		private static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey>
		{
			PfrKey.RsvSnils,
			PfrKey.RsvInn,
			PfrKey.RsvBirthDate,
			PfrKey.RsvCitizenshipID,
			PfrKey.RsvGender,
			PfrKey.RsvCertType,
			PfrKey.RsvSeriesNumber
		};

		List<PfrKey> IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord()
		{
			return c__CellKeysForLoadPersonRecord;
		}

		void IPfrSubDocPersonLinkingImplementer.FillPerson(
			PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson)
		{
			aResPerson.Surname = aExFields.Surname;
			aResPerson.Name = aExFields.Name;
			aResPerson.Patronymic = aExFields.Patronymic;
			aResPerson.Snils = aCells.GetString(PfrKey.RsvSnils);
			aResPerson.Inn = aCells.GetString(PfrKey.RsvInn);
			aResPerson.BirthDate = aCells.GetDate(PfrKey.RsvBirthDate);
			aResPerson.CizizenshipID = aCells.GetNuInt(PfrKey.RsvCitizenshipID);
			aResPerson.Gender = aCells.GetEnum<BioGender>(PfrKey.RsvGender, BioGender.None);
			aResPerson.PassportType = aCells.GetInt(PfrKey.RsvCertType);
			aResPerson.SerNum = aCells.GetString(PfrKey.RsvSeriesNumber);
			aResPerson.IsPassportSeparated = false;
		}

		#endregion

		#region IPfrRawSubDocExporter Members

		bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode)
		{
			// Raw export accepts only RsvData2025 records in the "main" volume.
			return aRecord.SubDocType == PfrSubDocType.RsvData2025 && aVolumeCode == "main";
		}

		void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord)
		{
			Raw_Rsv.RawExportSubDoc_Rsv_2025(aXml, aRecord);
		}
		#endregion

        #region Cache for populating

        /// <summary>
        /// Only OptionsRec is used here; MakeNonLoaded resets all three fields together.
        /// </summary>
        private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
        {
            public RootRec OptionsRec;
            public YearDocCorrections YearCorrCache = null;
            public PeriodDocCorrections PeriodCorrCache = null;

            protected override void MakeNonLoaded()
            {
                OptionsRec = null;
                YearCorrCache = null;
                PeriodCorrCache = null;
            }
        }

        #endregion
    }
}
