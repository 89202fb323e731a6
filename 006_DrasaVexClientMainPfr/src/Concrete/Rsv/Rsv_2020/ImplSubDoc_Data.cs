/*
 * Implements the per-person RsvData2020 subdocument. It supplies the box and record
 * (RootRec(false)), fills new subdocs and gives person-linking and raw-export support.
 * PopulateNewSubDoc first loads the options subdoc into a cache that can be shared across a batch.
 * When the options request it and the document is a correction, the new subdoc is filled from the
 * person's earlier corrected subdoc. Otherwise it is filled from the options, and in every case
 * the person's identity and passport fields are copied on top. FillPerson does the reverse: it
 * rebuilds a person from stored cells whose keys are listed in c__CellKeysForLoadPersonRecord.
 */
using System.Collections.Generic;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;

using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020
{
    class ImplSubDoc_Data :
        IPfrSubDocImplementer,
        IPfrSubDocPersonLinkingImplementer,
        IPfrRawSubDocExporter
    {
        public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            // Boxes are cached under the class name, so each cache holds one box per implementer
            // type.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(false));
        }

        public ISDRootRecord CreateRecord()
        {
            return new RootRec(false);
        }

        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocContext, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
        {
            RootRec dRec = aRecord as RootRec;

            // In batch mode the cache object is reused through aBatchCache, so the options subdoc
            // is fetched once for the whole batch instead of once per person.
            var dPopulateCache = TPopulateCache.GetPopulateCache(aBatchMode, ref aBatchCache);
            //заполняем кэш
            if (dPopulateCache.OptionsRec == null)
                dPopulateCache.OptionsRec = aDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2020, aIsUnleashed: false) as RootRec;

            //обязательно после получения кэша через GetSpecialSubdoc
            if (aPfrPerson == null)
                return;
            //нормальное заполнение персоны

            RootRec dOptionsRec = dPopulateCache.OptionsRec;

            // Becomes true only when content was copied from an earlier corrected subdoc; it then
            // suppresses the copy from the options.
            bool dCorrCheckPassed = false;

            PreceededSubDocInfo dPreceededData = null;
            if (dOptionsRec != null)
            {
                // The earlier subdoc is looked up only when the options enable CopyCorrOrigin and
                // the current document is a correction; if the query returns null, the code falls
                // back to the options.
                if (dOptionsRec.CopyCorrOrigin)
                {
                    bool dIsCorrDoc = aDocContext.Doc.IsCorrection();
                    if (dIsCorrDoc)
                    {
                        dPreceededData = WcfPfrFormQueries.Rsv2020_GetPreceededCorrectedSubDoc(
                            aDocContext.Doc.ID, aDocContext.Doc.Stream.ID, aDocContext.Doc.Period.ID, aPfrPerson.Id, null);
                        if (dPreceededData != null)
                        {
                            PfrDocContext.ReadSubDocContentFromAnotherSubDoc(dRec, dPreceededData.DbNo, dPreceededData.SubDocID);
                            dCorrCheckPassed = true;
                        }
                    }
                }
                //если уточн. не делали, или ёлки-моталки где то
                //(проверка на month==0 не нужна, т.к. еще не начинали писать данные в память)
                if (!dCorrCheckPassed)
                {
                    // The person subdoc starts as a copy of the options record, but the
                    // CopyCorrOrigin and ExportAllMonths flags are cleared on the copy. If no
                    // options record exists, neither source is used and only the person fields
                    // below are set.
                    dRec.AssignFrom(dPopulateCache.OptionsRec);
                    dRec.CopyCorrOrigin = false;
                    dRec.ExportAllMonths = false;
                }
            }

            // Always true at this point because of the earlier return on a null person.
            if (aPfrPerson != null)
            {
                dRec.Surname = aPfrPerson.Surname;
                dRec.Name = aPfrPerson.Name;
                dRec.Patronymic = aPfrPerson.Patronymic;
                dRec.Inn = aPfrPerson.Inn;
                dRec.Snils = aPfrPerson.Snils;
                dRec.BirthDate = aPfrPerson.BirthDate;
                dRec.CitizenshipID = aPfrPerson.CitizenshipCountryId;
                dRec.Gender = aPfrPerson.Gender;
                //паспорт
                if (aPfrPerson.Passport != null)
                {
                    dRec.CertType = aPfrPerson.Passport.PassportTypeId;
                    // Series and number are stored in one field joined with a space, matching
                    // PassportCombinedSerAndNum and IsPassportSeparated = false in FillPerson.
                    dRec.SeriesNumber = Stuff.Combine(aPfrPerson.Passport.Series, " ", aPfrPerson.Passport.Number);
                }
            }
        }

        /// <summary>
        /// Per-populate or per-batch cache. MakeNonLoaded resets all three fields to null so they
        /// are loaded again.
        /// </summary>
        private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
        {
            public RootRec OptionsRec;
            public YearDocCorrections YearCorrCache;
            public PeriodDocCorrections PeriodCorrCache;

            protected override void MakeNonLoaded()
            {
                OptionsRec = null;
                YearCorrCache = null;
                PeriodCorrCache = null;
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

        PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
        {
            return
                PersonLinkFieldSet.HasSnils |
                PersonLinkFieldSet.HasInn |
                PersonLinkFieldSet.HasBirthDate |
                PersonLinkFieldSet.PassportCombinedSerAndNum |
                PersonLinkFieldSet.HasCitizenship |
                PersonLinkFieldSet.HasGender;
        }
        /// <summary>
        /// Must contain every cell key that FillPerson reads; all seven are listed, and adding a
        /// read there needs a key here.
        /// </summary>
        static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey>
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
            // Missing cells fall back to BioGender.None for gender and to 0 for passport type.
            aResPerson.Gender = aCells.GetEnum<BioGender>(PfrKey.RsvGender, BioGender.None);
            //паспорт
            aResPerson.PassportType = aCells.GetInt(PfrKey.RsvCertType, 0);
            aResPerson.SerNum = aCells.GetString(PfrKey.RsvSeriesNumber);
            aResPerson.IsPassportSeparated = false;
        }

        bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode)
        {
            // Raw export applies only to RsvData2020 records in the main volume.
            return
                aRecord.SubDocType == PfrSubDocType.RsvData2020 &&
                aVolumeCode == ImplDoc.cMainVolumeCode;

        }

        void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord)
        {
            Raw_Rsv.RawExportSubDoc_Rsv_2020(aXml, aRecord);
        }
    }
}
