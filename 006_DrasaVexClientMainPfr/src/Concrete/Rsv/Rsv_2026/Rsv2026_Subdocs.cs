/*
 * Supplies the two subdoc kinds of the 2026 RSV report: per-person data subdocs and an options
 * subdoc of initial settings. A new data subdoc first takes its defaults, either from this
 * person's subdoc in the corrected document or from the options subdoc. It then receives the
 * person's name, identifiers, birth data, citizenship, gender and identity document. When a subdoc
 * is linked to a person, the same person fields are read back from the cells listed in
 * c__CellKeysForLoadPersonRecord. Both kinds share RootRec and RootBox and are told apart by the
 * aIsOptions flag.
 */
using System.Collections.Generic;
using System.Text;
using DrasaVex.CoreLib;
using DrasaVex.Client.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.Import.Rsv;
using DrasaVex.Client.Main.Pfr.Export.Rsv;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026
{
	////////////////////////////////////////////////////////////////////////////
	// Реализация IPfrSubDocImplementer для для субдоков с данными отчетности:
	//   Раздел 3
	
	class ImplSubDoc_Data: 
		IPfrSubDocImplementer, 
		IPfrSubDocPersonLinkingImplementer,
		IPfrRawSubDocExporter
	{
		/// <summary>
		/// The cache comes from GetPopulateCache with aBatchMode and aBatchCache. OptionsRec is
		/// fetched only while it is null, so a cache reused across calls reads the options subdoc
		/// once. MakeNonLoaded resets every field to null.
		/// </summary>
		class TPopulateCache: PopulateNewSubdocCacheBase<TPopulateCache>
		{
			public RootRec OptionsRec = null;
			public YearDocCorrections YearCorrCache = null;
			public PeriodDocCorrections PeriodCorrCache = null;
		
			protected override void MakeNonLoaded()
			{
				OptionsRec = null;
				YearCorrCache = null;
				PeriodCorrCache = null;
			}
		}

		#region Группа методов для ленты субдоков, для добавления нового и т.п.

		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
		{
			// Boxes are cached under the implementer's class name, so data and options subdocs
			// each get a separate box.
			return aCache.GetOrCreateBox(this.GetType().Name, () => new RootBox(aIsOptions: false));
		}
		
		public ISDRootRecord CreateRecord()
		{
			return new RootRec(aIsOptions: false);
		}
		
		public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocContext, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
		{
			var dRec = aRecord as RootRec;

			var dPopulateCache = TPopulateCache.GetPopulateCache(aBatchMode, ref aBatchCache);
			
			// The options subdoc is looked up before the null-person check, so even a call without
			// a person fills the cache.
			if(dPopulateCache.OptionsRec == null)
			{
				dPopulateCache.OptionsRec = aDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2026, false) as RootRec;
			}

			if(aPfrPerson == null)
				return;
			var dOptionsRec = dPopulateCache.OptionsRec;

			{
				bool dOptionsReadedFromCorr = false;
				PreceededSubDocInfo dSiOpt = null;
				
				if(dOptionsRec != null)
				{
					// Defaults are copied from the preceding corrected subdoc only when the
					// options have CopyCorrOrigin set and the document is a correction. The lookup
					// uses the document, stream, period and person ids.
					if(dOptionsRec.CopyCorrOrigin && aDocContext.Doc.IsCorrection())  
					{
						// Читаем из корректируемой справки  (Функция работает и для первичной, но не для исходной)
						dSiOpt = WcfPfrFormQueries.Rsv2026_GetPreceededCorrectedSubDoc(
																	aDocContext.Doc.ID,
																	aDocContext.Doc.Stream.ID,
																	aDocContext.Doc.Period.ID,
																	aPfrPerson.Id,
																	null);  

						if(dSiOpt != null)
						{
							PfrDocContext.ReadSubDocContentFromAnotherSubDoc(dRec, dSiOpt.DbNo, dSiOpt.SubDocID);
							dOptionsReadedFromCorr = true;
						}
					}
				
					// If copying from a correction was off or found no subdoc, the whole options
					// record is copied. The option-only flags CopyCorrOrigin and ExportAllMonths
					// are then cleared on the new data record.
					if(dOptionsReadedFromCorr == false)
					{
						// Заполняем субдок начальными значениями по умолчанию 
						// многогранная кнопка "Действия" -> "Начальные установки...", затерев теми, что были введены пользователем 
						dRec.AssignFrom(dOptionsRec); 
						dRec.CopyCorrOrigin = false;
						dRec.ExportAllMonths = false;
					}
				}
			}

			// Переносим инфо о ЗЛ
			if(aPfrPerson != null)
			{
				// Person fields are assigned after the defaults are copied, so they override
				// whatever the copied record held.
				dRec.Surname = aPfrPerson.Surname;
				dRec.Name = aPfrPerson.Name;
				dRec.Patronymic = aPfrPerson.Patronymic;
				dRec.Inn = aPfrPerson.Inn;
				dRec.Snils = aPfrPerson.Snils;

				dRec.BirthDate = aPfrPerson.BirthDate;
				dRec.CitizenshipID = aPfrPerson.CitizenshipCountryId;
				dRec.Gender = aPfrPerson.Gender;

				// Certificate type and series-number are set only when the person has a passport.
				// Series and number are joined into one field with a space separator, matching the
				// combined passport flag used for linking.
				if(aPfrPerson.Passport != null)
				{
					dRec.CertType = aPfrPerson.Passport.PassportTypeId;
					dRec.SeriesNumber = Stuff.Combine(aPfrPerson.Passport.Series, " ", aPfrPerson.Passport.Number);
				}
			}
		}

		public bool IsSpecial()
		{
			return false;
		}

		public SubDocCaptionRule CaptionRule()
		{
			return SubDocCaptionRule.Fio;
		}

		public string GetCaption(ISubDocExItem aItem = null)
		{
			return null;
		}

		public int GetSortWeight()
		{
			return 0;
		}

		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
		{
			return true;
		}

		#endregion Группа методов для ленты субдоков, для добавления нового и т.п.

		#region Узнавание и обновление информации о ЗЛ

		PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
		{
			// Declares the person fields this subdoc carries. The passport is a single combined
			// series-and-number value, which is why FillPerson sets IsPassportSeparated to false.
			return 
				PersonLinkFieldSet.HasSnils | 
				PersonLinkFieldSet.HasInn | 
				PersonLinkFieldSet.HasBirthDate | 
				PersonLinkFieldSet.PassportCombinedSerAndNum | 
				PersonLinkFieldSet.HasCitizenship |  
				PersonLinkFieldSet.HasGender;
		}

		/// <summary>
		/// These are exactly the cells FillPerson reads; the name parts come from the express
		/// fields instead. Any key FillPerson starts reading must be added here too.
		/// </summary>
		private static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey>
		{
			PfrKey.RsvSnils,
			PfrKey.RsvInn,
			PfrKey.RsvBirthDate,
			PfrKey.RsvCitizenshipID,
			PfrKey.RsvGender,
			PfrKey.RsvCertType,
			PfrKey.RsvSeriesNumber, 
		};
		
		List<PfrKey> IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord()
		{
			return c__CellKeysForLoadPersonRecord;
		}
	
		void IPfrSubDocPersonLinkingImplementer.FillPerson(PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson)
		{
			aResPerson.Surname = aExFields.Surname;
			aResPerson.Name = aExFields.Name;
			aResPerson.Patronymic = aExFields.Patronymic;
			
			aResPerson.Snils = aCells.GetString(PfrKey.RsvSnils);
			aResPerson.Inn = aCells.GetString(PfrKey.RsvInn);
			aResPerson.BirthDate = aCells.GetDate(PfrKey.RsvBirthDate);
			aResPerson.CizizenshipID = aCells.GetNuInt(PfrKey.RsvCitizenshipID);
			// A missing gender falls back to BioGender.None, and a missing certificate type falls
			// back to 0.
			aResPerson.Gender = aCells.GetEnum<BioGender>(PfrKey.RsvGender, BioGender.None);
			aResPerson.PassportType = (int)aCells.GetInt(PfrKey.RsvCertType, 0);
			
			string dSeriesAndNumber = aCells.GetString(PfrKey.RsvSeriesNumber);
			aResPerson.SerNum = dSeriesAndNumber;
			aResPerson.IsPassportSeparated = false;
		}
		
		#endregion Узнавание и обновление информации о ЗЛ

		#region Реализация методов IPfrRawSubDocExporter

		bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode)
		{
			// Raw export is accepted only for RsvData2026 subdocs in the main volume; everything
			// else is refused.
			return aRecord.SubDocType == PfrSubDocType.RsvData2026 && aVolumeCode == ImplDoc.cMainVolumeCode;
		}

		void IPfrRawSubDocExporter.RawExportSubDoc(DrasaVex.CoreLib.Xml.XmlFormer aXml, ISDRootRecord aRecord)
		{
			Raw_Rsv.RawExportSubDoc_Rsv_2026(aXml, aRecord);
		}
		
		#endregion Реализация методов IPfrRawSubDocExporter
	}



	// Начальные данные
	class ImplSubDoc_Options: IPfrSubDocImplementer
	{
		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
		{
			// The options subdoc uses a RootBox created with aIsOptions true, cached under this
			// class name apart from the data box.
			return aCache.GetOrCreateBox(this.GetType().Name, () => new RootBox(aIsOptions: true));
		}

		public ISDRootRecord CreateRecord()
		{
			return new RootRec(aIsOptions: true);
		}

		public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
		{
			var dRec = aRecord as RootRec;
			
			// По умолчанию ставим флаг, что бы все новые документы имели его поставленным. 
			dRec.CopyCorrOrigin = true;
			// Добавим соответствующие субдоку записи
			dRec.AutoCalc = true;

			// The options record starts with exactly one MainRec, coded "НР".
			MainRec dMainRecReg = new MainRec();
			dRec.MainRecs.Add(dMainRecReg);
			dMainRecReg.Code = "НР";
		}

		public bool IsSpecial()
		{
			return false;
		}

		public SubDocCaptionRule CaptionRule()
		{
			return SubDocCaptionRule.Static;
		}

		public string GetCaption(ISubDocExItem aItem = null)
		{
			return "Начальные данные, настройки";
		}

		public int GetSortWeight()
		{
			// A weight of -70, against 0 for data subdocs, sets the options subdoc apart from the
			// person subdocs in ordering.
			return -70;
		}

		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
		{
			// Unlike data subdocs, the options subdoc cannot be cloned.
			return false;
		}

		public bool CanLinkToPersonsDict()
		{
			return false;
		}

		public PersonLinkFieldSet GetFieldSetForLinkToPersonsDict()
		{
			return PersonLinkFieldSet.None;
		}
	}
}
