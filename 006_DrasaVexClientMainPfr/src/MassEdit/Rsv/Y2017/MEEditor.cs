/*
 * Applies the edits chosen in MEOptions to RSV 2017 subdocument records. These edits are copying
 * personal data from the linked person, citizenship, correction number, main rate codes and the
 * auto-calc flag. MassEdit first builds the document's correction data once through
 * PrepareCachedData. It then reads each eligible subdocument, runs IntApplyToRecord, saves it only
 * if changed and counts it. ApplyToRecord runs the same logic on a single record with a cache the
 * caller supplies. IntApplyToRecord works through the option blocks in a fixed order and, if any
 * rate or auto-calc change asks for it, recalculates the record once at the end.
 */
#region

using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Queries;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;

using System.Collections.Generic;
using System.Linq;
using System.IO;
#endregion

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2017
{
    /// <summary>
    /// РСВ-1 редактор дополнительных действий (массовое редактирование) и реализация "Редактирование текущего документа"
    /// </summary>   
    class MEEditor: PfrMassEditorBase<MEOptions>
    {
         /// <summary>
        /// Название места хранения настроек редактора РСВ2017
        /// </summary>        
        protected override string StorageName => "MERsv_2017";

        /// <summary>
        /// Вывести интерфейс для настройки действия
        /// </summary>
        protected override bool ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction)
        {
            // Delegates to MEOptionsForm.Execute and returns its boolean result unchanged; the
            // volume code is not used here.
            return MEOptionsForm.Execute(aOptions, aAction, aDocContext);
        }

        /// <summary>
        /// Recreated at the start of every MassEdit call and returned at its end.
        /// </summary>
        PfrMassEditResult fResult;

        public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions)
        {
            fResult = new PfrMassEditResult();
            // If aOptions is not an MEOptions, opt is null: matching records are still read, saved
            // if changed and counted, but IntApplyToRecord leaves them untouched.
            MEOptions opt = aOptions as MEOptions;

            // кэширование данных  
            CachedData cache = PrepareCachedData(aDocContext, opt) as CachedData;

            // Only RsvData2017 subdocuments with a nonzero ID are handled; all others are skipped
            // and not counted.
            foreach (var f in aSubDocs)
            {
                // Внимание!
                // Редактор подходит только для записей РСВ-1 2017
                if ((f.SubDocType == Domain.Enums.PfrSubDocType.RsvData2017) && (f.ID != 0))
                {
                    // If the read record is not a RootRec, rec is null and IntApplyToRecord
                    // returns at once.
                    RootRec rec = aDocContext.ReadSubDoc(f.ID, true) as RootRec;
                    IntApplyToRecord(aDocContext, rec, opt, cache);
                    aDocContext.SaveExistingSubDocIfChanged(f.ID, rec, false);
                    // Counts every matching subdocument, whether or not an edit changed it: 10
                    // matches with 3 real changes still gives 10.
                    fResult.AffectedSubdocsCount++;
                }
            }
            return fResult;
        }
        /// <summary>
        /// Wrong argument types become null: a null record or options makes this a no-op, and a
        /// null cache only means recalculation runs without correction data.
        /// </summary>
        public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData)
        {
            IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions, aCachedData as CachedData);
        }

        private void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions, CachedData aCachedData)
        {

#region инита по-умолчанию

            TrPfrPerson pfrPer = null;
            bool isCorrection = false;
            int year = 0;
            bool needsSoftRecalc = false;

            if ((aRecord == null) || (aOptions == null))
                return;

            // Without a document context, isCorrection stays false and year stays 0, so the
            // correction block and both rate-code blocks do nothing.
            if (aDocContext != null)
            {
                isCorrection = aDocContext.Doc.IsCorrection();
                year = aDocContext.Doc.Period.Year;
            }

#endregion

            if (aOptions.IsCopyFromAnketa)
            {
                if (aRecord.PfrPersonID.NotEmpty())
                {
                    // The null check below covers the case where no person is loaded for this ID;
                    // the record then keeps its own data.
                    EnsurePersonLoaded(aRecord.PfrPersonID, ref pfrPer);
                    if (pfrPer != null)
                    {
                        aRecord.Surname = pfrPer.Surname;
                        aRecord.Name = pfrPer.Name;
                        aRecord.Patronymic = pfrPer.Patronymic;
                        aRecord.Inn = pfrPer.Inn;                        
                        aRecord.Snils = pfrPer.Snils;
                        aRecord.BirthDate = pfrPer.BirthDate;
                        aRecord.CitizenshipID = pfrPer.CitizenshipCountryId;
                        aRecord.Gender = pfrPer.Gender;
                        // Certificate type and series/number are overwritten only when the person
                        // has a passport; otherwise the record's existing values stay.
                        if (pfrPer.Passport != null)
                        {
                            aRecord.CertType = pfrPer.Passport.PassportTypeId;
                            // Series and number are joined with a space into the single
                            // SeriesNumber field.
                            aRecord.SeriesNumber = Stuff.Combine(pfrPer.Passport.Series, " ", pfrPer.Passport.Number);
                        }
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
                    // Fills only an empty citizenship (Denull gives 0) and only for the Russian
                    // passport certificate type; an existing citizenship is never overwritten.
                    case MECitizenshipAction.SetForRussianPassport:
                        if (aRecord.CitizenshipID.Denull() == 0)
                            if (aRecord.CertType.Denull() == PassportTypesDict.RussianPassportTypeId)
                                aRecord.CitizenshipID = CountriesDict.RissiaCountryId;
                        break;
                }
            }

            if (aOptions.IsCorrInfo)
            {
                // Correction settings are applied only when the document itself is a correction.
                if (isCorrection)
                {
                    // параметры корректировок.
                    switch (aOptions.CorrAction)
                    {
                        case MECorrInfoAction.SetToValue:
                            aRecord.CorrNum = aOptions.CorrNum;
                            break;
                        // CorrNum from the options is a delta and may be negative; the result is
                        // clamped at 0, e.g. 1 + (-3) = -2 becomes 0.
                        case MECorrInfoAction.IncreaseCorr:
                            aRecord.CorrNum = aRecord.CorrNum + aOptions.CorrNum;
                            if (aRecord.CorrNum < 0)
                                aRecord.CorrNum = 0;
                            break;
                        case MECorrInfoAction.FindSuitable:
                            if (aRecord.PfrPersonID.NotEmpty())
                            {
                                // Asks the server which correction number suits this person in
                                // this stream, period and document; the record is written only if
                                // the number differs.
                                var info = WcfPfrFormQueries.Rsv2017_GetNewSheetAndCorrNum_Solo(aDocContext.Doc.Stream.ID, aDocContext.Doc.Period.ID, aDocContext.Doc.ID, aDocContext.Doc.DbNo,
                                true, aRecord.PfrPersonID, null);

                                if (aRecord.CorrNum != info.CorrNum)
                                    aRecord.CorrNum = info.CorrNum;
                            }
                            break;
                    }
                }
            }

            if (aOptions.IsSetMainCode)
            {
                // The code must be non-empty, the year known and the rate must exist in that year;
                // otherwise main records are left alone.
                if (aOptions.SetMainCode.NotNullOrEmpty() && (year > 0) &&
                    PfrRatesDicts.IsMainRateExistsInYear(aOptions.SetMainCode, year))
                {
                    // No main records: add one. Exactly one: replace its code if different.
                    // Several: ManyMainCodeAction decides.
                    if (aRecord.MainRecs.Count == 0)
                    {
                        MainRec r = new MainRec();
                        r.Code = aOptions.SetMainCode;
                        needsSoftRecalc = true;
                        aRecord.MainRecs.Add(r);
                    }
                    else
                        if (aRecord.MainRecs.Count == 1)
                        {
                            if (aRecord.MainRecs[0].Code != aOptions.SetMainCode)
                            {
                                aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                needsSoftRecalc = true;
                            }
                        }
                        else
                        {
                            switch (aOptions.ManyMainCodeAction)
                            {
                                case MEManyMainCodesAction.DontChange: break;
                                case MEManyMainCodesAction.ChangeFirst:
                                    // Nothing changes if any main record already has the target
                                    // code.
                                    if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                    {
                                        aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                        needsSoftRecalc = true;
                                    }
                                    break;
                                // With codes [A,B,C]: setting D renames A to D and drops the rest,
                                // giving [D]; setting B removes all other codes, giving [B],
                                // without marking a recalculation.
                                case MEManyMainCodesAction.ChangeFirstDeleteOthers:
                                    if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                    {
                                        aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                        while (aRecord.MainRecs.Count > 1)
                                            aRecord.MainRecs.RemoveAt(aRecord.MainRecs.Count - 1);
                                        needsSoftRecalc = true;
                                    }
                                    else
                                    {
                                        aRecord.MainRecs.RemoveAll(x => x.Code != aOptions.SetMainCode);
                                    }
                                    break;
                            }
                        }
                }
            }

            if (aOptions.IsAppendMainCode)
            {
                if (aOptions.AppendMainCode.NotNullOrEmpty() && (year > 0) &&
                    PfrRatesDicts.IsMainRateExistsInYear(aOptions.AppendMainCode, year))
                {
                    // Appends only when no main record already has this code, so repeated runs do
                    // not create duplicates.
                    if (!aRecord.MainRecs.Any(x => x.Code == aOptions.AppendMainCode))
                    {
                        MainRec r = new MainRec();
                        r.Code = aOptions.AppendMainCode;
                        aRecord.MainRecs.Add(r);
                        needsSoftRecalc = true;
                    }
                }
            }

            if (aOptions.IsAutoCalc)
            {
                if (aRecord.AutoCalc != aOptions.AutoCalc)
                {
                    aRecord.AutoCalc = aOptions.AutoCalc;
                    // Switching auto-calc on requires a recalculation; switching it off does not.
                    if (aOptions.AutoCalc)
                        needsSoftRecalc = true;
                }
            }

           // Runs once after all edits so several changes cause a single recalculation; without
           // the cached corrections it passes null.
           if (needsSoftRecalc)
           {
               YearDocCorrections forExisting = null;
               if ((aCachedData != null) && (aCachedData.Data != null))
                   forExisting = aCachedData.Data;
               aRecord.RecalcOnLoad(false, forExisting);
           }
        }

        /// <summary>
        /// Per-document data shared by all records of one mass edit so it is built once rather than
        /// per record.
        /// </summary>
        private class CachedData : IPfrMassEditCachedData
        {
            /// <summary>
            /// Информация сведений о корректировках документа.
            /// </summary>
            public YearDocCorrections Data;
        }

        /// <summary>
        /// Options are ignored; the data depends only on the document, and MassEdit calls this once
        /// before its loop.
        /// </summary>
        public override IPfrMassEditCachedData PrepareCachedData(PfrDocContext aDocCondext, IMassEditOptions aOptions)
        {
            CachedData res = new CachedData();
            res.Data = RootRec.PrepareMassive_RecalcOnLoad(aDocCondext.Doc);
            return res;
        }
    }
}
