/*
 * Implements the per-person 6-NDFL certificate subdocument: it creates its record and cached box,
 * fills a new record from a person card, rebuilds a FilePerson from stored cells for person
 * linking, and hands raw XML export to Raw_Ndfl. PopulateNewSubDoc assigns sheet numbers through a
 * cache object passed in by the caller: the first record it fills queries the server for the
 * document's highest sheet number, and later records that share the cache keep counting locally
 * from the stored value. Linking uses a fixed list of cell keys matched by the field set flags.
 */
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Export.Ndfl;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
	internal class ImplSubDoc : IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer, IPfrRawSubDocExporter
	{
		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
			=> aCache.GetOrCreateBox(GetType().Name, () => new RootBox());

		public ISDRootRecord CreateRecord() => new RootRec();

		public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
		{
			var dRec = aRecord as RootRec;
			// The cache comes from aBatchCache, which lets consecutive calls share the last
			// assigned sheet number.
			var dCache = PopulateNewSubdocCacheBase<TPopulateCache>.GetPopulateCache(aBatchMode, ref aBatchCache);


			// New records are Source, so the renumber command in ImplDoc will include them.
			dRec.CorrType = PfrCorrType.Source;

			// Without a person card only the correction type is set; the record gets no sheet
			// number and no rate sheet.
			if (aPfrPerson != null)
			{
				dRec.Surname = aPfrPerson.Surname;
				dRec.Name = aPfrPerson.Name;
				dRec.Patronymic = aPfrPerson.Patronymic;
				dRec.Inn = aPfrPerson.Inn;
				dRec.BirthDate = aPfrPerson.BirthDate;

				dRec.CitizenshipID = aPfrPerson.CitizenshipCountryId.Denull();

				// PfrResidentStatus.None is stored as null rather than as a value.
				if (aPfrPerson.ResidentStatus != PfrResidentStatus.None)
				{
					dRec.ResidentStatus = aPfrPerson.ResidentStatus;
				}
				else
				{
					dRec.ResidentStatus = null;
				}

				if (aPfrPerson.Passport != null)
				{
					dRec.PassportCertType = aPfrPerson.Passport.PassportTypeId;
					dRec.PassportSeries = aPfrPerson.Passport.Series;
					dRec.PassportNumber = aPfrPerson.Passport.Number;
				}

				// Номер справки
				int dNextNum;
				// With a cached number the server is skipped: if the server returned 7, the first
				// new record gets 8, the cache holds 8, and the next gets 9.
				if (dCache.MaxSheetNum != null)
				{
					dNextNum = 1 + dCache.MaxSheetNum.Value;
					dCache.MaxSheetNum = dNextNum;
				}
				else
				{
					dNextNum = 1 + WcfPfrFormQueries.Ndfl2022_GetMaxSheetNum_Solo(aDocCtx.DocId);
					dCache.MaxSheetNum = dNextNum;
				}
				dRec.SheetNum = dNextNum;

				// Одна "основная" ставка
				var dOpts = aDocCtx.GetSpecialSubdoc("static", PfrSubDocType.Ndfl6Options2022, false) as NdflOpt_2022.RootRec;
				if (dOpts.AddOneRate)
				{
					dRec.Sheets.Add(new SheetRec()
					{
						Rate = NdflDicts.GetDefaultRateByResidentStatus(dRec.ResidentStatus.Denull()),
						Kbk = NdflDicts.GetDefaultKbkByResidentStatus(dRec.ResidentStatus.Denull()),
						TakenTaxSameAsCalc = dOpts.TakenTaxSameAsCalc,
						TransferredSameAsTaken = dOpts.TransferredTaxSameAsTaken,
						AutoCalcTax = dOpts.AutoCalcTax,
					});
				}
			}
		}


		private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
		{
			/// <summary>
			/// Resetting to null forces the next PopulateNewSubDoc to query the server again for
			/// the highest sheet number.
			/// </summary>
			protected override void MakeNonLoaded()
			{
				MaxSheetNum = null;
			}

			public int? MaxSheetNum = null;
		}


		public bool IsSpecial() => false;

		public SubDocCaptionRule CaptionRule() => SubDocCaptionRule.Fio;

		public string GetCaption(ISubDocExItem aItem = null) => null;


		public int GetSortWeight() => 0;

		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem) => false;



		/// <summary>
		/// These flags describe the fields that FillPerson fills, including passport series and
		/// number kept apart.
		/// </summary>
		PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
			=> PersonLinkFieldSet.HasInn | PersonLinkFieldSet.HasBirthDate
			| PersonLinkFieldSet.PassportSeparateSerAndNum | PersonLinkFieldSet.HasResidentStatus
			| PersonLinkFieldSet.HasCitizenship;

		List<PfrKey> IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord() => c__CellKeysForLoadPersonRecord;

		/// <summary>
		/// Cells loaded for linking; FillPerson reads exactly these keys.
		/// </summary>
		private static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey>()
		{
			PfrKey.NdflInn,
			PfrKey.NdflBirthDate,
			PfrKey.NdflCitizenshipID,
			PfrKey.NdflResidentStatus,
			PfrKey.Ndfl_PaspType,
			PfrKey.Ndfl_PaspSer,
			PfrKey.Ndfl_PaspNum
		};

		/// <summary>
		/// Name parts come from the express fields and the rest from the cells; a missing passport
		/// type becomes 0, and the passport is marked as split into series and number.
		/// </summary>
		void IPfrSubDocPersonLinkingImplementer.FillPerson(PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson)
		{
			aResPerson.Surname = aExFields.Surname;
			aResPerson.Name = aExFields.Name;
			aResPerson.Patronymic = aExFields.Patronymic;

			aResPerson.Inn = aCells.GetString(PfrKey.NdflInn);
			aResPerson.BirthDate = aCells.GetDate(PfrKey.NdflBirthDate);
			aResPerson.CizizenshipID = aCells.GetNuInt(PfrKey.NdflCitizenshipID);
			aResPerson.ResidentStatus = aCells.GetNuEnum<PfrResidentStatus>(PfrKey.NdflResidentStatus);
			aResPerson.PassportType = aCells.GetInt(PfrKey.Ndfl_PaspType, 0);
			aResPerson.PaspSeries = aCells.GetString(PfrKey.Ndfl_PaspSer);
			aResPerson.PaspNumber = aCells.GetString(PfrKey.Ndfl_PaspNum);
			aResPerson.IsPassportSeparated = true;
		}


		/// <summary>
		/// Raw export is accepted only for Ndfl6Data2022 records in the main volume.
		/// </summary>
		bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode) =>
			aRecord.SubDocType == PfrSubDocType.Ndfl6Data2022 && ImplDoc.cMainVolumeCode == aVolumeCode;

		void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord)
		{
			Raw_Ndfl.RawExportSubDoc_Ndfl2022(aXml, aRecord);
		}
	}
}
