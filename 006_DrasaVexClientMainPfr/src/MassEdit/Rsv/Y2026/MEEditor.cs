/*
 * Applies the selected optional edits to the 2026 RSV subdocuments of a document and recalculates
 * a record when its data was altered. MassEdit prepares the correction data once per run through
 * PrepareCachedData. It then reads each matching subdocument, passes it to IntApplyToRecord and
 * saves it only if it changed. ApplyToRecord runs the same per-record logic for a single record
 * that is already loaded. Within a record the edits run in a fixed order: copy from the person
 * card, citizenship, the cancelling flag, setting the main code, appending a main code, and the
 * auto-calc flag.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DXE = DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2026
{
    //---------------------------------------------------------------------------
    internal class MEEditor : PfrMassEditorBase<MEOptions>
    {
        /// <summary>
        /// Holds the corrections built once per run; every record in that run passes the same
        /// object to RecalcOnLoad.
        /// </summary>
        class CachedData : IPfrMassEditCachedData
        {
            public YearDocCorrections Data;
        }

        protected override string StorageName { get { return "MERsv_2026"; } }

        /// <summary>
        /// Replaced at the start of every MassEdit call, so the count covers only that run.
        /// </summary>
        private PfrMassEditResult fResult;

        /// <summary>
        /// Показывает форму с параметрами массового редактирования
        /// </summary>
        protected override bool ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction)
        {
            return MEOptionsForm.Execute(aOptions, aAction, aDocContext);
        }

        /// <summary>
        /// Выполняет массовое редактирование
        /// </summary>
        public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions)
        {
            fResult = new PfrMassEditResult();

            // If the options are of another type this is null; IntApplyToRecord then changes
            // nothing, but each subdocument is still saved if changed and counted.
            var  options = aOptions as MEOptions;

            // Built once before the loop, not once per record.
            var  cachedData = PrepareCachedData(aDocContext, options) as CachedData;

            foreach (SubDocBaseItem sdItem in aSubDocs)
            {
                // Subdocuments of other types and entries with ID 0 are skipped and not counted.
                if (sdItem.SubDocType != PfrSubDocType.RsvData2026)
                    continue;

                if (sdItem.ID == 0L)
                    continue;

                // If the read result is not a RootRec, rec is null and IntApplyToRecord returns at
                // once.
                var rec = aDocContext.ReadSubDoc(sdItem.ID, true) as RootRec;

                IntApplyToRecord(aDocContext, rec, options, cachedData);

                aDocContext.SaveExistingSubDocIfChanged(sdItem.ID, rec, false);

                // Counted whether or not any edit actually altered the record.
                fResult.AffectedSubdocsCount++;
            }

            return fResult;
        } // MassEdit

        public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData)
        {
            IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions, aCachedData as CachedData);
        }

        void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions, CachedData aCachedData)
        {
            if (aRecord == null || aOptions == null)
                return;

            bool  isCorrection = false;
            int  year = 0;
            bool  isDataChanged = false;
            // Without a document context, isCorrection stays false and year stays 0, so the
            // cancelling edit and both main-code blocks do nothing.
            if (aDocContext != null)
            {
                isCorrection = aDocContext.Doc.IsCorrection();
                year = aDocContext.Doc.Period.Year;
            }

            TrPfrPerson person = null;

            // Runs only when the record has a person ID. These field copies never set
            // isDataChanged, so on their own they do not trigger a recalculation.
            if (aOptions.IsCopyFromAnketa && Stuff.NotEmpty(aRecord.PfrPersonID))
            {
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
                        // The series and number are joined with a space separator.
                        aRecord.SeriesNumber = Stuff.Combine(person.Passport.Series, " ", person.Passport.Number);
                    }
                } // if
            } // if

            if (aOptions.IsCitizenship)
            {
                switch (aOptions.CitizenshipAction)
                {
                    case MECitizenshipAction.SetToValue:
                        aRecord.CitizenshipID = aOptions.CitizenshipID;
                        break;
                    case MECitizenshipAction.SetForRussianPassport:
                        // Fills citizenship only when it is empty (null or 0) and the document
                        // type is the Russian passport; any citizenship already set is kept.
                        if (Stuff.Denull(aRecord.CitizenshipID) == 0 && Stuff.Denull(aRecord.CertType) == PassportTypesDict.RussianPassportTypeId)
                        {
                            aRecord.CitizenshipID = CountriesDict.RissiaCountryId;
                        }
                        break;
                }
            } // if

            if (aOptions.IsIsCancelling)
            {
                // The flag is written only in correction documents and only when it differs from
                // the requested value.
                if (isCorrection)  // только для исправленных версий
                {
                    if (aRecord.IsCancelling != aOptions.IsCancelling)
                    {
                        aRecord.IsCancelling = aOptions.IsCancelling;

                        // Turning cancelling on empties both the main and the additional lists;
                        // turning it off leaves them as they are.
                        if (aRecord.IsCancelling)
                        {
                            if (aRecord.MainRecs.Count > 0)
                            {
                                aRecord.MainRecs.Clear();
                                isDataChanged = true;
                            }

                            if (aRecord.AddRecs.Count > 0)
                            {
                                aRecord.AddRecs.Clear();
                                isDataChanged = true;
                            }

                        } // if
                    } // if
                }
            } // if

            // код обязательных сведений ('НР', 'НС'...)
            // блок не выполняется для отменяющих РСВ
            if (!isCorrection || !aRecord.IsCancelling)
            {
                // The code must exist in the rate dictionary for the document's year, so a known
                // year is required.
                if (aOptions.IsSetMainCode && Stuff.NotNullOrEmpty(aOptions.SetMainCode)
                    && year > 0
                    && PfrRatesDicts.IsMainRateExistsInYear(aOptions.SetMainCode, year))
                {

                    // An empty list gets one new main record carrying the code.
                    if (aRecord.MainRecs.Count == 0)
                    {
                        var mainRec = new MainRec();
                        mainRec.Code = aOptions.SetMainCode;
                        aRecord.MainRecs.Add(mainRec);
                        isDataChanged = true;
                    }
                    else if (aRecord.MainRecs.Count == 1)
                    {
                        if (aRecord.MainRecs[0].Code != aOptions.SetMainCode)
                        {
                            aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                            isDataChanged = true;
                        }
                    }
                    else // > 1 обязательных сведений
                    {
                        // Example with codes [A, B, C]: a target of B leaves ChangeFirst with no
                        // change, while ChangeFirstDeleteOthers reduces the list to [B]. A target
                        // of D gives [D, B, C] with ChangeFirst and [D] with
                        // ChangeFirstDeleteOthers.
                        switch (aOptions.ManyMainCodeAction)
                        {
                            case MEManyMainCodesAction.DontChange:
                                break;
                            case MEManyMainCodesAction.ChangeFirst:
                                if (aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                {
                                    break;
                                }
                                aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                isDataChanged = true;
                                break;
                            case MEManyMainCodesAction.ChangeFirstDeleteOthers:
                                if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                {
                                    aRecord.MainRecs[0].Code = aOptions.SetMainCode;

                                    // Trims from the end until only the renamed first record
                                    // remains.
                                    while (aRecord.MainRecs.Count > 1)
                                    {
                                        aRecord.MainRecs.RemoveAt(aRecord.MainRecs.Count - 1);
                                    }

                                    isDataChanged = true;
                                }
                                else // есть нужный код - просто удаляем остальные
                                {
                                    // Keeps every record carrying the target code, so duplicates
                                    // of that code survive. This branch does not set
                                    // isDataChanged.
                                    aRecord.MainRecs.RemoveAll(x => x.Code != aOptions.SetMainCode);
                                }
                                break;
                        } // switch
                    } // else
                }
            }

            // блок не выполняется для отменяющих РСВ
            if (!isCorrection || !aRecord.IsCancelling)
            {
                // Runs after the set block, so if both options name the same code, the code set
                // there is found and nothing more is added.
                if (aOptions.IsAppendMainCode && Stuff.NotNullOrEmpty(aOptions.AppendMainCode)
                    && year > 0
                    && PfrRatesDicts.IsMainRateExistsInYear(aOptions.AppendMainCode, year))
                {
                    // A code already present in any main record is not added a second time.
                    if (!aRecord.MainRecs.Any(x => x.Code == aOptions.AppendMainCode))
                    {
                        var  mainRec = new MainRec();
                        mainRec.Code = aOptions.AppendMainCode;
                        aRecord.MainRecs.Add(mainRec);

                        isDataChanged = true;
                    } // if
                } // if
            }

            if (aOptions.IsAutoCalc)
            {
                // Only switching auto-calc on marks the data as changed; switching it off just
                // stores the flag.
                if (aRecord.AutoCalc != aOptions.AutoCalc)
                {
                    aRecord.AutoCalc = aOptions.AutoCalc;

                    if (aOptions.AutoCalc)
                    {
                        isDataChanged = true;
                    }
                }
            }

            if (isDataChanged)
            {
                YearDocCorrections  corrections = null;

                // Falls back to null corrections when ApplyToRecord is called without cached data
                // or with cached data of another type.
                if (aCachedData != null && aCachedData.Data != null)
                {
                    corrections = aCachedData.Data;
                }
                // Recalculates once after all the edits, rather than once per edit.
                aRecord.RecalcOnLoad(false, corrections);
            } // if
        } // IntApplyToRecord

        public override IPfrMassEditCachedData PrepareCachedData(PfrDocContext aDocCondext, IMassEditOptions aOptions)
        {
            var  res = new CachedData();
            // Reads aDocCondext.Doc directly, so this method needs a non-null context.
            res.Data = RootRec.PrepareMassive_RecalcOnLoad(aDocCondext.Doc);
            return res;
        } // PrepareCachedData

    } // class
}
