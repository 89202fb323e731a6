/*
 * Connects the 2015-form 2-NDFL certificate to the sub-document framework by supplying the shared
 * box, blank records, and the filling of a new record for an added person. PopulateNewSubDoc sets
 * the correction type and payment indicator, then copies the person's identity and passport. It
 * numbers the certificate one above the highest number so far and, if the options sub-document
 * asks for it, adds one rate sheet. In batch mode the highest number is carried between calls
 * through the batch cache.
 */
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    /// <summary>
    /// Sub-document implementer of the 2-NDFL certificate (2015 form): a new certificate for an added person
    /// gets the person's data, the next certificate number of the volume and, when the options ask, one rate sheet.
    /// </summary>
    internal class ImplSubDoc : IPfrSubDocImplementer
    {
        public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            // There is one box per implementer type name; it is created on the first request and
            // taken from the cache afterwards.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox());
        }

        /// <summary>Keeps the highest certificate number given out in one batch, so the server is asked once.</summary>
        private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
        {
            /// <summary>
            /// Null means the server has not yet been asked in this batch.
            /// </summary>
            public int? MaxSheetNum = null;

            protected override void MakeNonLoaded()
            {
                MaxSheetNum = null;
            }
        }

        public ISDRootRecord CreateRecord()
        {
            return new RootRec();
        }

        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
        {
            var cache = TPopulateCache.GetPopulateCache(aBatchMode, ref aBatchCache);
            var rec = aRecord as RootRec;
            rec.CorrType = PfrCorrType.Source;
            rec.PaymentIndicator = EnPaymentIndicator.Taken;
            // Without a person the record keeps only the two defaults and gets no sheet number or
            // rate sheet.
            if (aPfrPerson == null) return;

            rec.Surname = aPfrPerson.Surname;
            rec.Name = aPfrPerson.Name;
            rec.Patronymic = aPfrPerson.Patronymic;
            rec.Inn = aPfrPerson.Inn;
            rec.ForeignInn = aPfrPerson.ForeignInn;
            rec.BirthDate = aPfrPerson.BirthDate;
            rec.CitizenshipID = aPfrPerson.CitizenshipCountryId;
            // None is stored as null, so the record holds no status rather than an explicit None.
            rec.ResidentStatus = aPfrPerson.ResidentStatus != PfrResidentStatus.None ? aPfrPerson.ResidentStatus : (PfrResidentStatus?)null;
            if (aPfrPerson.Passport != null)
            {
                rec.PassportCertType = aPfrPerson.Passport.PassportTypeId;
                rec.PassportSeries = aPfrPerson.Passport.Series;
                rec.PassportNumber = aPfrPerson.Passport.Number;
            }

            // Only the first certificate of a batch queries the volume coded main; later ones
            // build on the cached value, e.g. a server maximum of 41 gives 42, then 43 for the
            // next person.
            int sheetNum = 1 + (cache.MaxSheetNum ?? WcfPfrFormQueries.Ndfl2015_GetMaxSheetNum_Solo(aDocCtx.DbName, aDocCtx.FindVolumeByCode("main")));
            cache.MaxSheetNum = sheetNum;
            rec.SheetNum = sheetNum;

            // If the options sub-document is missing, no sheet is added.
            var opts = aDocCtx.GetSpecialSubdoc("static", PfrSubDocType.Ndfl2Options2017, false) as NdflOpt_2017.RootRec;
            if (opts != null && opts.AddOneRate)
            {
                rec.Sheets.Add(new SheetRec()
                {
                    Rate = NdflDicts.GetDefaultRateByResidentStatus(rec.ResidentStatus.Denull()),
                    TakenTaxSameAsCalc = opts.TakenTaxSameAsCalc,
                    TransferredSameAsTaken = opts.TransferredTaxSameAsTaken,
                    AutoCalcTax = opts.AutoCalcTax
                });
            }
        }

        public bool IsSpecial() { return false; }

        public SubDocCaptionRule CaptionRule() { return SubDocCaptionRule.Fio; }

        public string GetCaption(ISubDocExItem aItem = null) { return null; }

        public int GetSortWeight() { return 0; }

        public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem) { return false; }
    }
}
