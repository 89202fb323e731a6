/*
 * Applies a chosen set of bulk edits to sub-documents of type RsvData2022 in a PFR document.
 * MassEdit walks the given sub-documents, reads each matching record, runs IntApplyToRecord on it
 * and saves it back only if it changed. ApplyToRecord exposes the same per-record logic to callers
 * that already hold a record. Corrections data for recalculation is built once per run by
 * PrepareCachedData and passed to every record. A record is recalculated only when a change to its
 * main or additional rows, or auto-calc being switched on, sets the isChanged flag.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2022
{
    internal class MEEditor : PfrMassEditorBase<MEOptions>
    {
        /// <summary>
        /// Holds the corrections computed once per document so that each record's recalculation can
        /// reuse them.
        /// </summary>
        private class CachedData : IPfrMassEditCachedData
        {
            public YearDocCorrections Data;
        }

        protected override string StorageName
        {
            get { return "MERsv_2022"; }
        }

        /// <summary>
        /// Result of the current MassEdit run, replaced at the start of each call and returned at
        /// its end.
        /// </summary>
        private PfrMassEditResult fResult;

        protected override bool ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction)
        {
            return MEOptionsForm.Execute(aOptions, aAction, aDocContext);
        }

        public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions)
        {
            fResult = new PfrMassEditResult();

            MEOptions options = aOptions as MEOptions;
            // Built once before the loop, since it depends only on the document and not on any
            // record.
            CachedData cachedData = PrepareCachedData(aDocContext, options) as CachedData;

            foreach (SubDocBaseItem item in aSubDocs)
            {
                // Only RsvData2022 sub-documents with a stored ID are touched; the others pass
                // through unchanged and are not counted.
                if (item.SubDocType != PfrSubDocType.RsvData2022 || item.ID == 0) continue;

                RootRec rec = aDocContext.ReadSubDoc(item.ID, true) as RootRec;
                IntApplyToRecord(aDocContext, rec, options, cachedData);
                aDocContext.SaveExistingSubDocIfChanged(item.ID, rec, false);
                // Counted for every processed sub-document, even when the save found nothing
                // changed.
                fResult.AffectedSubdocsCount++;
            }

            return fResult;
        }

        public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData)
        {
            // The casts let callers pass the base types. A mismatched options type becomes null,
            // and the record is left alone. Mismatched cached data only means recalculation runs
            // without corrections.
            IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions, aCachedData as CachedData);
        }

        private void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions, CachedData aCachedData)
        {
            if (aRecord == null || aOptions == null) return;

            TrPfrPerson person = null;

            bool isCorr = false;
            int year = 0;
            bool isChanged = false;
            // Without a document context the record is treated as non-correction with year 0,
            // which later disables both main-code actions because they require year > 0.
            if (aDocContext != null)
            {
                isCorr = aDocContext.Doc.IsCorrection();
                year = aDocContext.Doc.Period.Year;
            }

            // copy personal data from anketa
            if (aOptions.IsCopyFromAnketa && Stuff.NotEmpty(aRecord.PfrPersonID))
            {
                // Loads the anketa person through the ref variable; if it stays null, nothing is
                // copied.
                EnsurePersonLoaded(aRecord.PfrPersonID, ref person);
                if (person != null)
                {
                    aRecord.Surname = person.Surname;
                    aRecord.Name = person.Name;
                    aRecord.Patronymic = person.Patronymic;

                    aRecord.Inn = person.Inn;
                    aRecord.Snils = person.Snils;

                    aRecord.BirthDate = person.BirthDate;
                    aRecord.CitizenshipID = person.CitizenshipCountryId;

                    aRecord.Gender = person.Gender;

                    if (person.Passport != null)
                    {
                        aRecord.CertType = person.Passport.PassportTypeId;
                        // Series and number are joined with a space into one field; passport
                        // fields keep their values when the person has no passport.
                        aRecord.SeriesNumber = Stuff.Combine(person.Passport.Series, " ", person.Passport.Number);
                    }
                }
            }

            // set citizenship
            if (aOptions.IsCitizenship)
            {
                switch (aOptions.CitizenshipAction)
                {
                    case MECitizenshipAction.SetToValue:
                        aRecord.CitizenshipID = aOptions.CitizenshipID;
                        break;
                    case MECitizenshipAction.SetForRussianPassport:
                        // Fills only an empty citizenship (0 after Stuff.Denull), and only when
                        // the certificate type is the Russian passport type; any citizenship
                        // already set is kept.
                        if (Stuff.Denull(aRecord.CitizenshipID) == 0 && Stuff.Denull(aRecord.CertType) == PassportTypesDict.RussianPassportTypeId)
                        {
                            aRecord.CitizenshipID = CountriesDict.RissiaCountryId;
                        }
                        break;
                }
            }

            // is cancelling
            if (aOptions.IsIsCancelling)
            {
                // Cancelling applies only in a correction document, and nothing happens when the
                // flag already matches.
                if (isCorr && aRecord.IsCancelling != aOptions.IsCancelling)
                {
                    aRecord.IsCancelling = aOptions.IsCancelling;

                    if (aRecord.IsCancelling)
                    {
                        // A cancelling record is left with no main or additional rows; only a list
                        // that was non-empty marks the record changed.
                        if (aRecord.MainRecs.Count > 0)
                        {
                            aRecord.MainRecs.Clear();
                            isChanged = true;
                        }
                        if (aRecord.AddRecs.Count > 0)
                        {
                            aRecord.AddRecs.Clear();
                            isChanged = true;
                        }
                    }
                }
            }

            // In a correction document a record that is cancelling after the step above gets no
            // main codes, so both code actions skip it.
            if (!isCorr || !aRecord.IsCancelling)
            {
                // set main code
                if (aOptions.IsSetMainCode && Stuff.NotNullOrEmpty(aOptions.SetMainCode) && year > 0 && PfrRatesDicts.IsMainRateExistsInYear(aOptions.SetMainCode, year))
                {
                    // The code must be non-empty and valid for the document year. With no rows,
                    // one row with that code is added; with exactly one row, its code is
                    // overwritten if different.
                    if (aRecord.MainRecs.Count == 0)
                    {
                        MainRec rec = new MainRec();
                        rec.Code = aOptions.SetMainCode;
                        aRecord.MainRecs.Add(rec);
                        isChanged = true;
                    }
                    else if (aRecord.MainRecs.Count == 1)
                    {
                        if (aRecord.MainRecs[0].Code != aOptions.SetMainCode)
                        {
                            aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                            isChanged = true;
                        }
                    }
                    else
                    {
                        // With several rows, e.g. codes A, B, C and target X: DontChange leaves
                        // them, ChangeFirst gives X, B, C, and ChangeFirstDeleteOthers gives X
                        // alone. If B is the target, ChangeFirst leaves the list as it is and
                        // ChangeFirstDeleteOthers keeps only the B rows.
                        switch (aOptions.ManyMainCodeAction)
                        {
                            case MEManyMainCodesAction.DontChange:
                                // we do nothing here
                                break;
                            case MEManyMainCodesAction.ChangeFirst:
                                if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                {
                                    aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                    isChanged = true;
                                }
                                break;
                            case MEManyMainCodesAction.ChangeFirstDeleteOthers:
                                if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                {
                                    aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                    while (aRecord.MainRecs.Count > 1) aRecord.MainRecs.RemoveAt(aRecord.MainRecs.Count - 1);
                                    isChanged = true;
                                }
                                else
                                {
                                    // Keeps every row whose code equals the target, so duplicated
                                    // target rows remain.
                                    aRecord.MainRecs.RemoveAll(x => x.Code != aOptions.SetMainCode);
                                }
                                break;
                        }
                    }
                }
            }

            if (!isCorr || !aRecord.IsCancelling)
            {
                // append main code
                if (aOptions.IsAppendMainCode && Stuff.NotNullOrEmpty(aOptions.AppendMainCode) && year > 0 && PfrRatesDicts.IsMainRateExistsInYear(aOptions.AppendMainCode, year))
                {
                    // Adds the code only when no row already has it, so repeating the run does not
                    // create duplicates.
                    if (!aRecord.MainRecs.Any(x => x.Code == aOptions.AppendMainCode))
                    {
                        MainRec rec = new MainRec();
                        rec.Code = aOptions.AppendMainCode;
                        aRecord.MainRecs.Add(rec);
                        isChanged = true;
                    }
                }
            }

            // calc
            if (aOptions.IsAutoCalc && aRecord.AutoCalc != aOptions.AutoCalc)
            {
                aRecord.AutoCalc = aOptions.AutoCalc;
                // The flag is written whenever it differs, but only switching it on requests
                // recalculation.
                if (aOptions.AutoCalc) isChanged = true;
            }

            if (isChanged)
            {
                YearDocCorrections corrections = null;
                // Recalculation uses the cached corrections when present and null otherwise.
                if (aCachedData != null && aCachedData.Data != null) corrections = aCachedData.Data;
                aRecord.RecalcOnLoad(false, corrections);
            }
        }

        public override IPfrMassEditCachedData PrepareCachedData(PfrDocContext aDocCondext, IMassEditOptions aOptions)
        {
            // Dereferences the document context, so a non-null context is required; the result is
            // shared by all records of one run.
            return new CachedData()
            {
                Data = RootRec.PrepareMassive_RecalcOnLoad(aDocCondext.Doc)
            };
        }
    }
}
