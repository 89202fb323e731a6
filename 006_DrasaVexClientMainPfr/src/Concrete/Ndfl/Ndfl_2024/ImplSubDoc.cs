/*
 * Defines how one person's 2024 record in this document is created, linked to a person and
 * exported. PopulateNewSubDoc copies identity, resident status and passport data from a
 * TrPfrPerson into a new RootRec. It gives the record the next free sheet number, tracked in a
 * cache between calls, and may add one default rate sheet according to the document's "static"
 * NdflOpt_2024 options record. The person-linking methods share one set of cell keys:
 * GetCellKeysForLoadRecord lists the cells to load, and FillPerson reads those same cells back
 * into a FilePerson. Raw XML export is allowed only for Ndfl6Data2024 records in the "main" volume
 * and is handed to Raw_Ndfl.
 */
using System.Collections.Generic;
using System.Text;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.Export.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    internal class ImplSubDoc : IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer, IPfrRawSubDocExporter
    {
        /// <summary>The certificate type a person added to the document gets.</summary>
        internal const PfrSubDocType cSubDocTypeForNewPersonAdded = PfrSubDocType.Ndfl6Data2024;

        /// <summary>
        /// Cache carried between PopulateNewSubDoc calls; it keeps the last sheet number handed out
        /// so that further records in the same batch do not query the database again.
        /// </summary>
        private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
        {
           /// <summary>
           /// Setting the value back to null makes the next PopulateNewSubDoc call read the stored
           /// maximum sheet number again.
           /// </summary>
           protected  override void MakeNonLoaded()
            {
            	this.MaxSheetNum = null;
            }
            
            public int? MaxSheetNum = null;
        }
        
        
        
        public ISDRootBox GetBox(Volume.IVolumeContext aVolume, SDBoxesCache aCache)
        {
            return aCache.GetOrCreateBox(this.GetType().Name, () => new RootBox());
        }

        public ISDRootRecord CreateRecord()
        {
            return new RootRec();
        }

        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
        {
            RootRec record = aRecord as RootRec;

            // The cache comes back through the ref argument, so a caller that keeps passing the
            // same aBatchCache object shares MaxSheetNum across calls.
            var cache = PopulateNewSubdocCacheBase<TPopulateCache>.GetPopulateCache(aBatchMode, ref aBatchCache);

            // Every new record starts as a source record, not a correction, whether or not a
            // person is supplied.
            record.CorrType = PfrCorrType.Source;

            // With no person the record keeps only CorrType, gets no sheet number and gets no
            // default rate sheet.
            if (aPfrPerson != null)
            {

                record.Surname = aPfrPerson.Surname;
                record.Name = aPfrPerson.Name;
                record.Patronymic = aPfrPerson.Patronymic;
                record.Inn = aPfrPerson.Inn;
                record.BirthDate = aPfrPerson.BirthDate;

                record.CitizenshipID = aPfrPerson.CitizenshipCountryId.Denull();

                // PfrResidentStatus.None is stored as null, so the record shows an empty status
                // rather than a "None" value.
                if (aPfrPerson.ResidentStatus != PfrResidentStatus.None)
                {
                    record.ResidentStatus = aPfrPerson.ResidentStatus;
                }
                else
                {
                    record.ResidentStatus = null;
                }

                // Without a passport the three passport fields are left at the record's defaults.
                if (aPfrPerson.Passport != null)
                {

                    record.PassportCertType = aPfrPerson.Passport.PassportTypeId;

                    record.PassportSeries = aPfrPerson.Passport.Series;
                    record.PassportNumber = aPfrPerson.Passport.Number;
                }
                 
                int loadedSheetNum = 0;

                // Example: the first call finds MaxSheetNum null, the query returns 5, and the
                // record gets sheet 6 with the cache set to 6. The next call with the same cache
                // gets 7 without a query.
                if (cache.MaxSheetNum != null)
                {
                    loadedSheetNum = 1 + cache.MaxSheetNum.Value;
                    cache.MaxSheetNum = loadedSheetNum;

                } else {
                	loadedSheetNum = 1 + WcfPfrFormQueries.Ndfl2024_GetMaxSheetNum_Solo( aDocCtx.DocId);
                    
                 	cache.MaxSheetNum = loadedSheetNum;
                }
         
                
                 
                record.SheetNum = loadedSheetNum;	
                
                // The options record is looked up under the key "static"; its flags decide whether
                // a rate sheet is added and how that sheet computes tax.
                var stat = aDocCtx.GetSpecialSubdoc("static", PfrSubDocType.Ndfl6Options2024, false) as NdflOpt_2024.RootRec;
            	if (stat.AddOneRate)
            	{                
            		// The default rate and KBK both come from the resident status, with Denull
            		// applied to the status. The two tax flags are copied from the options record,
            		// so each new sheet starts with the document-wide settings.
            		record.Sheets.Add(new SheetRec() { Rate = NdflDicts.GetDefaultRateByResidentStatus(record.ResidentStatus.Denull()), Kbk = NdflDicts.GetDefaultKbkByResidentStatus(record.ResidentStatus.Denull()), TakenTaxSameAsCalc = stat.TakenTaxSameAsCalc, AutoCalcTax = stat.AutoCalcTax});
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

        /// <summary>
        /// Records of this type are never offered for cloning.
        /// </summary>
        public bool CanCloneSubDoc(Volume.IVolumeContext aVolume, ISubDocExItem aItem)
        {
            return false;
        }



        /// <summary>
        /// These are the cells loaded before FillPerson runs. Every key here is read there, and
        /// surname, name and patronymic come from the express fields instead, so adding a field to
        /// FillPerson means adding its key here as well.
        /// </summary>
        private static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey>()
		{
			PfrKey.NdflInn,
				PfrKey.NdflBirthDate,
				PfrKey.NdflCitizenshipID,
				PfrKey.NdflResidentStatus,
				PfrKey.C_Ndfl_2024_PassportCertType,
				PfrKey.C_Ndfl_2024_PassportSeries,
				PfrKey.C_Ndfl_2024_PassportNumber,
		};


        /// <summary>
        /// These flags describe which identity data the linker can compare.
        /// PassportSeparateSerAndNum matches the separate series and number cells that FillPerson
        /// reads.
        /// </summary>
        PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
        {
            return PersonLinkFieldSet.HasInn
                   | PersonLinkFieldSet.HasBirthDate
                   | PersonLinkFieldSet.PassportSeparateSerAndNum
                   | PersonLinkFieldSet.HasResidentStatus
                   | PersonLinkFieldSet.HasCitizenship;
        }

        List<PfrKey> IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord()
        {
            return c__CellKeysForLoadPersonRecord;
        }

        void IPfrSubDocPersonLinkingImplementer.FillPerson(PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson)
        {
            aResPerson.Surname = aExFields.Surname;
            aResPerson.Name = aExFields.Name;
            aResPerson.Patronymic = aExFields.Patronymic;

            aResPerson.Inn = aCells.GetString(PfrKey.NdflInn);
            aResPerson.BirthDate = aCells.GetDate(PfrKey.NdflBirthDate);
            aResPerson.CizizenshipID = aCells.GetNuInt(PfrKey.NdflCitizenshipID);
            aResPerson.ResidentStatus = aCells.GetNuEnum<PfrResidentStatus>(PfrKey.NdflResidentStatus);

            // An empty passport-type cell gives 0 through the fallback argument, not null.
            aResPerson.PassportType = aCells.GetInt(PfrKey.C_Ndfl_2024_PassportCertType, 0);
            aResPerson.PaspSeries = aCells.GetString(PfrKey.C_Ndfl_2024_PassportSeries);
            aResPerson.PaspNumber = aCells.GetString(PfrKey.C_Ndfl_2024_PassportNumber);

            // The series and number were read from two separate cells, so the person is marked as
            // holding them apart.
            aResPerson.IsPassportSeparated = true;
        }

        bool IPfrRawSubDocExporter.CanRawExportSubDoc(Pfr.SDCore.ISDRootRecord aRecord, string aVolumeCode)
        {
            // Both conditions must hold, so any other record type, or any volume code other than
            // exactly "main", is left to the normal export.
            bool isNdflSubdoc = (aRecord.SubDocType == PfrSubDocType.Ndfl6Data2024);
            bool isMainVolume = (aVolumeCode == "main");
            return isNdflSubdoc && isMainVolume;
        }

        void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, Pfr.SDCore.ISDRootRecord aRecord)
        {
            Raw_Ndfl.RawExportSubDoc_Ndfl2024(aXml, aRecord);
        }

    }
}
