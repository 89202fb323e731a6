/*
 * Supplies the per-person sub-document behaviour: a cached root box, record creation, and the
 * filling of a new record. PopulateNewSubDoc marks the record as a source certificate, copies
 * identity, residency and passport data from the person, and assigns the next sheet number. When
 * the document's options ask for it, it also adds one rate sheet. The sheet number comes from the
 * server for the first record and from TPopulateCache for later records that share aBatchCache.
 * This lets a batch of new people get consecutive numbers.
 */
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021 {
    internal class ImplSubDoc : IPfrSubDocImplementer {
        #region --- implementer stuff ---
        public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache) {
            // One box is kept in the cache under this class's name and is created by the factory
            // only when missing.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox());
        }
        #endregion --- implementer stuff ---
        #region --- populate new subdoc ---
        /// <summary>
        /// MaxSheetNum holds the last sheet number handed out. Null means it has not been loaded
        /// yet, which MakeNonLoaded restores.
        /// </summary>
        private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache> {
            public int? MaxSheetNum = null;

            protected override void MakeNonLoaded() {
                MaxSheetNum = null;
            }
        }

        public ISDRootRecord CreateRecord() {
            return new RootRec();
        }

        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache) {

            // The cache is obtained through aBatchCache, so calls that pass the same reference
            // share MaxSheetNum.
            var xCache = TPopulateCache.GetPopulateCache(aBatchMode, ref aBatchCache);

            var xRec = aRecord as RootRec;
            // CorrType is set even when no person is given. Without a person nothing else is
            // filled, including no sheet number and no rate sheet.
            xRec.CorrType = PfrCorrType.Source;

            if (aPfrPerson != null) {
                xRec.Surname = aPfrPerson.Surname;
                xRec.Name = aPfrPerson.Name;
                xRec.Patronymic = aPfrPerson.Patronymic;
                xRec.Inn = aPfrPerson.Inn;
                xRec.BirthDate = aPfrPerson.BirthDate;
                xRec.CitizenshipID = aPfrPerson.CitizenshipCountryId.Denull();
                // A None resident status is stored as null instead of as a value.
                if (aPfrPerson.ResidentStatus != PfrResidentStatus.None) {
                    xRec.ResidentStatus = aPfrPerson.ResidentStatus;
                }
                else {
                    xRec.ResidentStatus = null;
                }

                if (aPfrPerson.Passport != null) {
                    xRec.PassportCertType = aPfrPerson.Passport.PassportTypeId;
                    xRec.PassportSeries = aPfrPerson.Passport.Series;
                    xRec.PassportNumber = aPfrPerson.Passport.Number;
                }

                // The first call asks the server for the document's highest number and adds 1, and
                // later calls add 1 to the cached value. For example, a server maximum of 7 gives
                // 8, then 9 and 10 for the next records in the same batch.
                int xSheetNum;
                if (xCache.MaxSheetNum != null) {
                    xSheetNum = 1 + xCache.MaxSheetNum.Value;
                    xCache.MaxSheetNum = xSheetNum;
                }
                else {
                    xSheetNum = 1 + WcfPfrFormQueries.Ndfl2021_GetMaxSheetNum_Solo(aDocCtx.DocId);
                    xCache.MaxSheetNum = xSheetNum;
                }
                xRec.SheetNum = xSheetNum;


                // Options come from the "static" special sub-document. When AddOneRate is set, one
                // sheet is added. Its rate is the default for the resident status (Denull covers a
                // null status), and its three tax flags are copied from the options.
                var xOpts = aDocCtx.GetSpecialSubdoc("static", PfrSubDocType.Ndfl6Options2021, false) as NdflOpt_2021.RootRec;
                if (xOpts.AddOneRate) {
                    xRec.Sheets.Add(new SheetRec() {
                        Rate = NdflDicts.GetDefaultRateByResidentStatus(xRec.ResidentStatus.Denull()),
                        TakenTaxSameAsCalc = xOpts.TakenTaxSameAsCalc,
                        TransferredSameAsTaken = xOpts.TransferredTaxSameAsTaken,
                        AutoCalcTax = xOpts.AutoCalcTax
                    });
                }
            }
        }
        #endregion --- porpulate new subdoc ---

        #region --- captions etc ---
        public bool IsSpecial() {
            return false;
        }

        /// <summary>
        /// Captions follow the Fio rule, so GetCaption returns null and adds no text of its own.
        /// </summary>
        public SubDocCaptionRule CaptionRule() {
            return SubDocCaptionRule.Fio;
        }

        public string GetCaption(ISubDocExItem aItem = null) {
            return null;
        }

        public int GetSortWeight() {
            return 0;
        }
        #endregion --- captions etc ---

        /// <summary>
        /// Cloning is refused for every item.
        /// </summary>
        public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem) {
            return false;
        }
    }
}
