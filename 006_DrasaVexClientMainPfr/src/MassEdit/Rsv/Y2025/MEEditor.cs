/*
 * Applies a chosen set of bulk edits to 2025 RSV subdocuments: it can copy personal data from the
 * linked person record, set citizenship, toggle cancelling in corrections, set or append main
 * codes, and switch auto-calculation. MassEdit builds one cache through PrepareCachedData, then
 * for each subdoc of type RsvData2025 it reads the subdoc, runs IntApplyToRecord, saves the subdoc
 * if it changed and counts it in fResult. ApplyToRecord runs the same per-record logic on one
 * record with a cache supplied by the caller. When any step sets the recalculation flag, a single
 * RecalcOnLoad call runs at the end using the cached corrections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2025
{
    /// <summary>
    /// Массовое редактирование для РСВ 2025
    /// </summary>
    internal class MEEditor : PfrMassEditorBase<MEOptions>
    {
        /// <summary>
        /// Result of the latest MassEdit call; it is recreated at the start of each call and its
        /// counter grows once per processed subdoc.
        /// </summary>
        private PfrMassEditResult fResult;

        /// <summary>
        /// Имя подсистемы
        /// </summary>
        protected override String StorageName
        {
            get { return "MERsv_2025"; }
        }

        /// <summary>
        /// Выполнение диалога с параметрами
        /// </summary>
        protected override Boolean ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, String aVolumeCode, MassEditAction aAction)
        {
            // Passes the options object to the form, which may fill it, and returns the dialog's
            // Boolean result unchanged.
            return MEOptionsForm.Execute(aOptions, aAction, aDocContext);
        }

        /// <summary>
        /// Выполняет массовую замену
        /// </summary>
        public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, String aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions)
        {
            fResult = new PfrMassEditResult();

            MEOptions wOptions = aOptions as MEOptions;
            // The cache is built once per run so the corrections data is reused for every subdoc
            // instead of being rebuilt each time.
            CachedData wCachedData = PrepareCachedData(aDocContext, wOptions) as CachedData;

            foreach (SubDocBaseItem wSubDocItem in aSubDocs)
            {
                // Only 2025 RSV subdocs with a nonzero ID are read; all others are skipped and not
                // counted.
                if (wSubDocItem.SubDocType == PfrSubDocType.RsvData2025 && wSubDocItem.ID != 0)
                {
                    RootRec wSubDoc = aDocContext.ReadSubDoc(wSubDocItem.ID, true) as RootRec;

                    IntApplyToRecord(aDocContext, wSubDoc, wOptions, wCachedData);

                    // The subdoc is saved only if it changed, but the counter below grows for
                    // every matching subdoc, so AffectedSubdocsCount counts processed subdocs, not
                    // modified ones.
                    aDocContext.SaveExistingSubDocIfChanged(wSubDocItem.ID, wSubDoc, false);
                    fResult.AffectedSubdocsCount++;
                }
            }

            return fResult;
        }

        /// <summary>
        /// Выполняет изменения для указанного ПД. Используется в процессе приема-передачи.
        /// </summary>
        public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData)
        {
            // The casts use as, so a value of the wrong type becomes null; IntApplyToRecord
            // returns at once for a null record or null options, while a null cache only means
            // RecalcOnLoad gets no corrections.
            IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions, aCachedData as CachedData);
        }

        /// <summary>
        /// Реализация <see cref="ApplyToRecord(PfrDocContext,ISDRootRecord,IMassEditOptions,IPfrMassEditCachedData)"/>
        /// </summary>
        private void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions, CachedData aCachedData)
        {
            TrPfrPerson wPerson = null;
            Boolean wIsCorrection = false;
            Int32 wVolumeYear = 0;

            Boolean wIsNeedToRecalcOnLoad = false;

            if (aRecord == null || aOptions == null)
                return;

            // Without a context the record counts as not a correction and the year stays 0, which
            // turns off both main-code steps because they require a year above 0.
            if (aDocContext != null)
            {
                wIsCorrection = aDocContext.Doc.IsCorrection();
                wVolumeYear = aDocContext.Doc.Period.Year;
            }

            // The person is loaded only when the record refers to one; if wPerson stays null, no
            // field changes. When copying, the person's values overwrite the record's fields
            // directly, empty values included.
            if (aOptions.IsCopyFromAnketa && aRecord.PfrPersonID.NotEmpty())
            {
                EnsurePersonLoaded(aRecord.PfrPersonID, ref wPerson);

                if (wPerson != null)
                {
                    aRecord.Surname = wPerson.Surname;
                    aRecord.Name = wPerson.Name;
                    aRecord.Patronymic = wPerson.Patronymic;
                    aRecord.Inn = wPerson.Inn;
                    aRecord.Snils = wPerson.Snils;
                    aRecord.BirthDate = wPerson.BirthDate;
                    aRecord.CitizenshipID = wPerson.CitizenshipCountryId;
                    aRecord.Gender = wPerson.Gender;

                    if (wPerson.Passport != null)
                    {
                        aRecord.CertType = wPerson.Passport.PassportTypeId;
                        // Series and number are joined with a space; the document type and number
                        // stay as they were when the person has no passport.
                        aRecord.SeriesNumber = Stuff.Combine(wPerson.Passport.Series, " ", wPerson.Passport.Number);
                    }
                }
            }

            if (aOptions.IsCitizenship)
            {
                switch (aOptions.CitizenshipAction)
                {
                    case MECitizenshipAction.SetToValue:
                        aRecord.CitizenshipID = aOptions.CitizenshipID;
                        break;

                    case MECitizenshipAction.SetForRussianPassport:
                        // Fills only an empty citizenship on records with the Russian passport
                        // type, e.g. CitizenshipID null and CertType equal to
                        // RussianPassportTypeId gives RissiaCountryId, while a record that already
                        // has a citizenship is left alone.
                        if (aRecord.CitizenshipID.Denull() == 0 && aRecord.CertType.Denull() == PassportTypesDict.RussianPassportTypeId)
                            aRecord.CitizenshipID = CountriesDict.RissiaCountryId;

                        break;
                }
            }


            if (aOptions.IsIsCancelling)
            {
                // The cancel flag changes only in correction documents, and only when it differs
                // from the requested value.
                if (wIsCorrection && aRecord.IsCancelling != aOptions.IsCancelling)
                {
                    aRecord.IsCancelling = aOptions.IsCancelling;

                    // Marking a record as cancelling clears both main and additional records, and
                    // recalculation is flagged only if something was actually removed; clearing
                    // the flag restores nothing.
                    if (aRecord.IsCancelling)
                    {
                        if (aRecord.MainRecs.Count > 0)
                        {
                            aRecord.MainRecs.Clear();
                            wIsNeedToRecalcOnLoad = true;
                        }

                        if (aRecord.AddRecs.Count > 0)
                        {
                            aRecord.AddRecs.Clear();
                            wIsNeedToRecalcOnLoad = true;
                        }
                    }
                }
            }

            // Skipped for a cancelling record in a correction, which keeps a record cleared above
            // empty; the code must also exist in the document's year.
            if ((!wIsCorrection || !aRecord.IsCancelling) && aOptions.IsSetMainCode && aOptions.SetMainCode.NotNullOrEmpty())
            {
                if (wVolumeYear > 0 && PfrRatesDicts.IsMainRateExistsInYear(aOptions.SetMainCode, wVolumeYear))
                {
                    // An empty list gets one new record, a single record is renamed, and with
                    // several records ManyMainCodeAction decides.
                    if (aRecord.MainRecs.Count == 0)
                    {
                        MainRec wMainRec = new MainRec();
                        wMainRec.Code = aOptions.SetMainCode;

                        aRecord.MainRecs.Add(wMainRec);

                        wIsNeedToRecalcOnLoad = true;
                    }
                    else if (aRecord.MainRecs.Count == 1)
                    {
                        if (aRecord.MainRecs[0].Code != aOptions.SetMainCode)
                        {
                            aRecord.MainRecs[0].Code = aOptions.SetMainCode;

                            wIsNeedToRecalcOnLoad = true;
                        }
                    }
                    else
                    {
                        switch (aOptions.ManyMainCodeAction)
                        {
                            case MEManyMainCodesAction.DontChange:
                                break;

                            case MEManyMainCodesAction.ChangeFirst:
                                // The first record is renamed only when no record has the code
                                // yet, so codes are not duplicated; e.g. [A, B] with target B
                                // stays unchanged.
                                if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                {
                                    aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                    wIsNeedToRecalcOnLoad = true;
                                }
                                break;

                            case MEManyMainCodesAction.ChangeFirstDeleteOthers:
                                // If the code is missing, the first record takes it and all later
                                // records are dropped, e.g. [A, B, C] with D becomes [D]; if it is
                                // present, every record with another code is removed, e.g. [A, B,
                                // C] with B becomes [B].
                                if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                {
                                    aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                    while (aRecord.MainRecs.Count > 1)
                                        aRecord.MainRecs.RemoveAt(aRecord.MainRecs.Count - 1);

                                    wIsNeedToRecalcOnLoad = true;
                                }
                                else
                                    aRecord.MainRecs.RemoveAll(x => x.Code != aOptions.SetMainCode);
                                break;
                        }
                    }
                }
            }

            // Runs after the set step and uses the same cancelling and year checks; a code is
            // added only when no record has it, so repeating the run adds nothing.
            if ((!wIsCorrection || !aRecord.IsCancelling) && aOptions.IsAppendMainCode && aOptions.AppendMainCode.NotNullOrEmpty())
            {
                if (wVolumeYear > 0 && PfrRatesDicts.IsMainRateExistsInYear(aOptions.AppendMainCode, wVolumeYear))
                {
                    if (!aRecord.MainRecs.Any(x => x.Code == aOptions.AppendMainCode))
                    {
                        MainRec wMainRec = new MainRec();
                        wMainRec.Code = aOptions.AppendMainCode;

                        aRecord.MainRecs.Add(wMainRec);

                        wIsNeedToRecalcOnLoad = true;
                    }
                }
            }


            // The value is written only when it differs, and only switching auto-calculation on
            // flags a recalculation.
            if (aOptions.IsAutoCalc && aRecord.AutoCalc != aOptions.AutoCalc)
            {
                aRecord.AutoCalc = aOptions.AutoCalc;

                if (aOptions.AutoCalc)
                    wIsNeedToRecalcOnLoad = true;
            }


            // A single recalculation follows all the edits; the cached corrections are used when
            // present, and null is passed otherwise.
            if (wIsNeedToRecalcOnLoad)
            {
                YearDocCorrections wCorrections = null;

                if (aCachedData != null && aCachedData.Data != null)
                    wCorrections = aCachedData.Data;

                aRecord.RecalcOnLoad(false, wCorrections);
            }
        }

        /// <summary>
        /// Создает объект, в котором кэшируются данные при обработке нескольких ПД подряд
        /// </summary>
        public override IPfrMassEditCachedData PrepareCachedData(PfrDocContext aDocCondext, IMassEditOptions aOptions)
        {
            // Called once per MassEdit run; the corrections prepared from the whole document are
            // reused for each subdoc's RecalcOnLoad.
            return new CachedData { Data = RootRec.PrepareMassive_RecalcOnLoad(aDocCondext.Doc) };
        }

        /// <summary>
        /// Данные, кэшируемые при обработке нескольких ПД подряд
        /// </summary>
        private class CachedData : IPfrMassEditCachedData
        {
            /// <summary>
            /// Corrections passed to RecalcOnLoad; may be null, in which case IntApplyToRecord
            /// passes null.
            /// </summary>
            public YearDocCorrections Data;
        }
    }
}
