/*
 * Creates and fills the per-person data sub-documents, building their box and record with the
 * false flag. PopulateNewSubDoc takes the "static" options record from a per-batch cache and asks
 * the server for the sheet and correction numbers. It then either copies content from the source
 * sub-document named in that answer or uses the options record as a template. Last, it sets the
 * person's identity, passport fields and the new numbers.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
	internal class ImplSubDoc_Data : IPfrSubDocImplementer
	{
		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
		{
			// The box is cached under the class name, so each SDBoxesCache holds one box for this
			// type.
			return aCache.GetOrCreateBox(this.GetType().Name, () => { return new RootBox(false); });
		}

		public ISDRootRecord CreateRecord()
		{
			return new RootRec(false);
		}

		public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocContext,
			TrPfrPerson aPfrPerson, bool aBatchMode, ref Object aBatchCache)
		{
			var dRec = aRecord as RootRec;

			// The options record is fetched only when the cache lacks it, so a cache reused
			// through aBatchCache reads it once.
			var tCache = TPopulateCache.GetPopulateCache(aBatchMode, ref aBatchCache);
			if (tCache.OptionsRec == null)
			{
				tCache.OptionsRec = aDocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2017, false) as RootRec;
			}

			// With no person, the record gets neither person data nor sheet numbers.
			if (aPfrPerson == null)
				return;

			RootRec dOptions = tCache.OptionsRec;
			bool dIsCopied = false;

			var tNums = DrasaVex.Domain.Queries.WcfPfrFormQueries
				.Rsv2017_GetNewSheetAndCorrNum_Solo(
				aDocContext.Doc.Stream.ID, aDocContext.Doc.Period.ID, aDocContext.Doc.ID, aDocContext.Doc.DbNo,
				aDocContext.Doc.IsCorrection(), aPfrPerson.Id, null);

			if (dOptions != null)
			{
				// Content is copied only when the options allow it and the server reports both a
				// correction number above zero and a source sub-document ID.
				if (dOptions.CopyCorrOrigin && tNums.CorrNum > 0 && tNums.SrcSubDocID != 0)
				{
					PfrDocContext.ReadSubDocContentFromAnotherSubDoc(
						dRec, tNums.SrcDbName, tNums.SrcSubDocID);
					dIsCopied = true;
				}
				if (!dIsCopied)
				{
					dRec.AssignFrom(tCache.OptionsRec);
					// These option flags are cleared after the template copy so they do not carry
					// over into the data record.
					dRec.CopyCorrOrigin = false;
					dRec.ExportAllMonths = false;
				}
			}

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
				if (aPfrPerson.Passport != null)
				{
					dRec.CertType = aPfrPerson.Passport.PassportTypeId;
					dRec.SeriesNumber =
						aPfrPerson.Passport.Series.Combine(" ", aPfrPerson.Passport.Number);
				}
			}

			// The numbers are set last, so neither copied content nor the template can overwrite
			// them.
			dRec.SheetNum = tNums.SheetNum;
			dRec.CorrNum = tNums.CorrNum;
		}

		public bool IsSpecial()
		{
			return false;
		}

		public SubDocCaptionRule CaptionRule()
		{
			return SubDocCaptionRule.Fio;
		}

		public String GetCaption(ISubDocExItem aItem = null)
		{
			return null;
		}

		public int GetSortWeight()
		{
			return 0;
		}

		/// <summary>
		/// Разрешить клонирование данного подотчета
		/// </summary>
		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
		{
			return true;
		}

		private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
		{
			public RootRec OptionsRec;

			protected override void MakeNonLoaded()
			{
				OptionsRec = null;
			}
		}
	}
}
