/*
 * Holds two subdocument implementers for the 2023 РСВ: section 3 person data and the shared
 * options subdoc. Both use RootRec and RootBox, with the constructor flag set to true for options.
 * When a person record is created, PopulateNewSubDoc fills it either from the preceding corrected
 * subdoc or from the options subdoc, which is cached across a batch. It then overwrites the
 * personal fields from the person dictionary. The person-linking members read those same fields
 * back from cell storage, and raw export is delegated to Raw_Rsv.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023 {
	/// <summary>Раздел 3. Сведения о застрахованных лицах
	/// </summary>
    internal class ImplSubDoc_Data: IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer, IPfrRawSubDocExporter {
   			
		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache) {
            // Boxes are cached under the implementer's class name, so each cache holds one box per
            // implementer type.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(false));
        }
		public ISDRootRecord CreateRecord() {
			return new RootRec(false);
		}

        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocContext, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache) {
			RootRec lRec = aRecord as RootRec;
			// In batch mode the cache object travels through aBatchCache, so the options are read
			// once for the whole batch.
			var lCache = TPopulateCache.GetPopulateCache(aBatchMode, ref aBatchCache);
			// If the options subdoc is missing, OptionsRec stays null and is queried again on the
			// next call.
			if(lCache.OptionsRec == null) {
				// Все Записи Данных РСВ ссылаются на одну и ту же копию Настроек, когда генерятся в пакетном режиме
				lCache.OptionsRec = aDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2023 /*57*/, false) as RootRec;
			}
			
			// Without a person, the call only loads options, and the record stays as CreateRecord
			// made it.
			if(aPfrPerson == null) return;

			RootRec lOptions = lCache.OptionsRec;
			bool lCorrRead = false;
			if(lOptions != null) {
				// Content is copied from the preceding subdoc only when all three conditions hold:
				// the options flag is set, the document is a correction, and the query finds a
				// preceding subdoc.
				if(lOptions.CopyCorrOrigin) {
					bool lDocIsCorr = aDocContext.Doc.IsCorrection();
					if(lDocIsCorr) {
						PreceededSubDocInfo lCorr = WcfPfrFormQueries.Rsv2023_GetPreceededCorrectedSubDoc(aDocContext.Doc.ID, aDocContext.Doc.Stream.ID, 
							aDocContext.Doc.Period.ID, aPfrPerson.Id, (PeriodDocCorrections)null);
						if(lCorr != null) {
							PfrDocContext.ReadSubDocContentFromAnotherSubDoc(lRec, lCorr.DbNo, lCorr.SubDocID);
							lCorrRead = true;
						}
					}
				}
				// For example, with CopyCorrOrigin true in a non-correction document, the options
				// are copied and the two flags are then cleared on the person record. When there
				// are no options, nothing is copied here.
				if(!lCorrRead) {
					lRec.AssignFrom(lOptions);
					lRec.CopyCorrOrigin = false;
					lRec.ExportAllMonths = false;
				}
			}
									
			// Перезапись персональных данных из PfrPerson
			if(aPfrPerson != null) {
				// Personal fields are overwritten after either copy path, so the person dictionary
				// takes precedence over copied content.
				lRec.Surname = aPfrPerson.Surname; lRec.Name = aPfrPerson.Name; lRec.Patronymic = aPfrPerson.Patronymic;
				lRec.Inn = aPfrPerson.Inn;
				lRec.Snils = aPfrPerson.Snils;
				lRec.BirthDate = aPfrPerson.BirthDate;
				lRec.CitizenshipID = aPfrPerson.CitizenshipCountryId;
				lRec.Gender = aPfrPerson.Gender;
				// Without a passport, the document fields from the copied content are kept.
				if(aPfrPerson.Passport != null) {
					lRec.CertType = aPfrPerson.Passport.PassportTypeId; // Тип документа
					// Series and number are stored as one combined value, matching
					// PassportCombinedSerAndNum in GetFieldSet and IsPassportSeparated = false in
					// FillPerson.
					lRec.SeriesNumber = Stuff.Combine(aPfrPerson.Passport.Series, " ", aPfrPerson.Passport.Number);
				}
			}
		}

        public bool IsSpecial() {
            return false;
        }
		public SubDocCaptionRule CaptionRule() {
			return SubDocCaptionRule.Fio;
		}
		public string GetCaption(ISubDocExItem aItem = null) {
			return null;
		}
		public int GetSortWeight() {
            return 0;
        }
		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem) {
			return true;
		}

		PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet() {
			return PersonLinkFieldSet.HasSnils | PersonLinkFieldSet.HasInn | PersonLinkFieldSet.HasBirthDate | PersonLinkFieldSet.PassportCombinedSerAndNum
			| PersonLinkFieldSet.HasCitizenship | PersonLinkFieldSet.HasGender;
		}
		
		List<PfrKey> IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord() { return cCellKeysForLoadPersonRecord; }
		/// <summary>
		/// These are the cells FillPerson reads; surname, name and patronymic come from the express
		/// fields instead.
		/// </summary>
		private static readonly List<PfrKey> cCellKeysForLoadPersonRecord = new List<PfrKey>() { 
			PfrKey.RsvSnils, PfrKey.RsvInn, PfrKey.RsvBirthDate, PfrKey.RsvCitizenshipID, PfrKey.RsvGender, PfrKey.RsvCertType, PfrKey.RsvSeriesNumber
		};
		
		void IPfrSubDocPersonLinkingImplementer.FillPerson(PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson) {
			aResPerson.Surname				= aExFields.Surname; 
			aResPerson.Name					= aExFields.Name; 
			aResPerson.Patronymic			= aExFields.Patronymic;
			aResPerson.Snils				= aCells.GetString(PfrKey.RsvSnils);
			aResPerson.Inn					= aCells.GetString(PfrKey.RsvInn);
			aResPerson.BirthDate			= aCells.GetDate(PfrKey.RsvBirthDate);
			aResPerson.CizizenshipID		= aCells.GetNuInt(PfrKey.RsvCitizenshipID);
			aResPerson.Gender				= aCells.GetEnum<BioGender>(PfrKey.RsvGender, BioGender.None);
			// A missing document type cell yields 0.
			aResPerson.PassportType			= aCells.GetInt(PfrKey.RsvCertType, 0);
			aResPerson.SerNum				= aCells.GetString(PfrKey.RsvSeriesNumber);
			aResPerson.IsPassportSeparated	= false; 
		}

		bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode) {
			// Raw export accepts only section 3 data subdocs in the "main" volume.
			return aRecord.SubDocType == PfrSubDocType.RsvData2023 && aVolumeCode == "main";
		}
		
		void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord) {
			Raw_Rsv.RawExportSubDoc_Rsv_2023(aXml, aRecord);
		}		

		private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache> {
			public RootRec OptionsRec;
			public YearDocCorrections YearCorrCache;
			public PeriodDocCorrections PeriodCorrCache;

			/// <summary>
			/// Clears every cached reference so that the next use reloads them.
			/// </summary>
			protected override void MakeNonLoaded() {
				OptionsRec = null;
				YearCorrCache = null;
				PeriodCorrCache = null;
			}
		}
    }
    			

	/// <summary>Начальные данные, настройки (общие для всех записей сведений о застрахованных лицах).
	/// </summary>
	internal class ImplSubDoc_Options: IPfrSubDocImplementer {
   			
		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache) {
            // Options use a separate box, built with the flag set to true.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(true));
        }
		public ISDRootRecord CreateRecord() {
			return new RootRec(true);
		}

        /// <summary>
        /// A new options subdoc starts with correction copying and auto-calculation enabled, plus
        /// one main record coded "НР".
        /// </summary>
        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache) {
			RootRec lRec = aRecord as RootRec;
			lRec.CopyCorrOrigin = true;
			lRec.AutoCalc = true;
			MainRec lMain = new MainRec();
			lRec.MainRecs.Add(lMain);
			lMain.Code = "НР";
		}

        public bool IsSpecial() {
            return false;
        }
		public SubDocCaptionRule CaptionRule() {
			return SubDocCaptionRule.Static;
		}
		public string GetCaption(ISubDocExItem aItem = null) {
			return "Начальные данные, настройки";
		}
		public int GetSortWeight() {
            // Sorts before the data subdocs, which have weight 0.
            return -70;
        }
		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem) {
			// Only one options subdoc is meant per document, so cloning is refused.
			return false;
		}
		public bool CanLinkToPersonsDict() {
			return false;
		}
		public PersonLinkFieldSet GetFieldSetForLinkToPersonsDict() {
			return PersonLinkFieldSet.None;
		}
    }


    internal class MainBox_Base: SDBox<MainRec> {
    }
    
}
