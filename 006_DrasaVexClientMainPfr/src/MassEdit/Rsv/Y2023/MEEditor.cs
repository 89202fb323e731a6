/*
 * Applies one set of mass-edit options to the 2023-form contribution records of a document.
 * MassEdit first builds the cached data once through PrepareCachedData. It then reads each
 * qualifying subdocument record, runs IntApplyToRecord on it, and saves the record only if it
 * changed. ApplyToRecord is the single-record entry point: it casts its arguments and calls the
 * same routine. The edits always run in a fixed order: person details, citizenship, cancelling
 * flag, main code, appended code, auto-calc. Any change to rows, or turning auto-calc on, sets a
 * flag that triggers one recalculation at the end.
 */
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Enums;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2023
{
    /// <summary>
    /// Собственно массовый редактор корректирующей РСВ образца 2023
    /// </summary>
    internal class MEEditor: PfrMassEditorBase<MEOptions>
    {
        /// <summary>
        /// Recreated at the start of every MassEdit call, so the count covers only the current run.
        /// </summary>
        private PfrMassEditResult fResult;

        protected override string StorageName
        {
            get { return "MERsv_2023"; }
        }

        protected override bool ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction)
        {
            return MEOptionsForm.Execute(aOptions, aAction, aDocContext);
        }

        public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions)
        {
            fResult = new PfrMassEditResult();
            MEOptions Options = aOptions as MEOptions;
            // The uncorrected-data array is built once per run here, not once per record. If
            // aOptions is not an MEOptions, Options is null. In that case each record is left
            // unchanged but is still saved-if-changed and counted.
            CachedData cachedData = PrepareCachedData(aDocContext, Options) as CachedData;
            foreach (SubDocBaseItem si in aSubDocs)
            {
                // Only RsvData2023 subdocuments with a nonzero ID are processed. The counter below
                // is incremented for every such record, whether or not anything in it changed.
                if ((si.SubDocType == PfrSubDocType.RsvData2023) && (si.ID != 0))
                {
                    //запись подчиненного документа:
                    RootRec Rec = aDocContext.ReadSubDoc(si.ID, true) as RootRec;
                    //обработать ее:
                    IntApplyToRecord(aDocContext, Rec, Options, cachedData);
                    //сохранить, если были какие-либо изменения:
                    aDocContext.SaveExistingSubDocIfChanged(si.ID, Rec, false);
                    //считаем подчиненный документ обработанным
                    fResult.AffectedSubdocsCount++;
                }
            }
            return fResult;
        }

        public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData)
        {
            IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions, aCachedData as CachedData);
        }

        /// <summary>
        /// With a null record or null options nothing happens. Without a document context,
        /// IsCorrection stays false and Year stays 0. The cancelling step then never applies, and
        /// both main-code steps are skipped because they require Year &gt; 0.
        /// </summary>
        private void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions, CachedData aCachedData)
        {
            if ((aRecord == null) || (aOptions == null))
            {
                return;
            }
            TrPfrPerson Person = null;
            bool IsCorrection = false;
            int Year = 0;
            bool Recalc = false;
            if (aDocContext != null)
            {
                IsCorrection = aDocContext.Doc.IsCorrection();
                Year = aDocContext.Doc.Period.Year;
            }
            // Requires both the option and a non-empty person ID. If the person cannot be loaded,
            // the record is left as is.
            if (aOptions.IsCopyFromAnketa && CoreLib.Stuff.NotEmpty(aRecord.PfrPersonID))
            {
                EnsurePersonLoaded(aRecord.PfrPersonID, ref Person);
                if (Person != null)
                {
                    aRecord.Surname = Person.Surname;
                    aRecord.Name = Person.Name;
                    aRecord.Patronymic = Person.Patronymic;
                    aRecord.Inn = Person.Inn;
                    aRecord.Snils = Person.Snils;
                    aRecord.BirthDate = Person.BirthDate;
                    aRecord.CitizenshipID = Person.CitizenshipCountryId;
                    aRecord.Gender = Person.Gender;
                    // Without a passport, the record keeps its existing CertType and SeriesNumber.
                    // With one, series and number are joined with a space, e.g. series 1234 and
                    // number 567890 give "1234 567890".
                    if (Person.Passport != null)
                    {
                        aRecord.CertType = Person.Passport.PassportTypeId;
                        aRecord.SeriesNumber = CoreLib.Stuff.Combine(Person.Passport.Series, " ", Person.Passport.Number);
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
                        // An existing citizenship is never overwritten in this mode. An empty one
                        // (null or 0 after Denull) is filled with Russia only when the certificate
                        // type is the Russian passport.
                        if (CoreLib.Stuff.Denull(aRecord.CitizenshipID) == 0)
                        {
                            if (CoreLib.Stuff.Denull(aRecord.CertType) == PassportTypesDict.RussianPassportTypeId)
                            {
                                aRecord.CitizenshipID = CountriesDict.RissiaCountryId;
                            }
                        }
                        break;
                }
            }
            if (aOptions.IsIsCancelling)
            {
                // The flag is changed only in correction documents and only when it differs from
                // the option. Turning it on clears both row lists, and a recalculation is
                // requested only if a list actually had rows. Turning it off does not bring rows
                // back.
                if (IsCorrection && (aRecord.IsCancelling != aOptions.IsCancelling))
                {
                    aRecord.IsCancelling = aOptions.IsCancelling;
                    //очистим строки при отмене корректировки
                    if (aRecord.IsCancelling)
                    {
                        if (aRecord.MainRecs.Count > 0)
                        {
                            aRecord.MainRecs.Clear();
                            Recalc = true;
                        }
                        if (aRecord.AddRecs.Count > 0)
                        {
                            aRecord.AddRecs.Clear();
                            Recalc = true;
                        }
                    }
                }
            }
            //если не отменяем корректировку, и в ней есть что-либо по основным выплатам...
            if (!IsCorrection || !aRecord.IsCancelling)
            {
                //код должен действовать в году документа
                if (aOptions.IsSetMainCode && CoreLib.Stuff.NotNullOrEmpty(aOptions.SetMainCode) && (Year > 0)
                    && PfrRatesDicts.IsMainRateExistsInYear(aOptions.SetMainCode, Year))
                {
                    // With no rows, one row with the code is added. With one row, its code is
                    // replaced.
                    if (aRecord.MainRecs.Count == 0)
                    {
                        MainRec NewRec = new MainRec();
                        NewRec.Code = aOptions.SetMainCode;
                        aRecord.MainRecs.Add(NewRec);
                        Recalc = true;
                    }
                    //если строка одна, то меняем в ней код
                    else if (aRecord.MainRecs.Count == 1)
                    {
                        if (aRecord.MainRecs[0].Code != aOptions.SetMainCode)
                        {
                            aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                            Recalc = true;
                        }
                    }
                    else
                    {
                        //строк несколько
                        switch (aOptions.ManyMainCodeAction)
                        {
                            case MEManyMainCodesAction.DontChange:
                                //ничего не делаем
                                break;
                            case MEManyMainCodesAction.ChangeFirst:
                                //если строки с таким кодом нет, меняем код первой строки
                                if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                {
                                    aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                    Recalc = true;
                                }
                                break;
                            case MEManyMainCodesAction.ChangeFirstDeleteOthers:
                                if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode))
                                {
                                    aRecord.MainRecs[0].Code = aOptions.SetMainCode;
                                    while (aRecord.MainRecs.Count > 1)
                                    {
                                        aRecord.MainRecs.RemoveAt(aRecord.MainRecs.Count - 1);
                                    }
                                    Recalc = true;
                                }
                                else
                                {
                                    // Every row already carrying the code is kept, so duplicate
                                    // rows with that code remain.
                                    aRecord.MainRecs.RemoveAll(x => x.Code != aOptions.SetMainCode);
                                }
                                break;
                        }
                    }
                }
            }
            //если не отменяем корректировку, и в ней есть что-либо по основным выплатам...
            if (!IsCorrection || !aRecord.IsCancelling)
            {
                //код должен действовать в году документа
                if (aOptions.IsAppendMainCode && CoreLib.Stuff.NotNullOrEmpty(aOptions.AppendMainCode) && (Year > 0)
                    && PfrRatesDicts.IsMainRateExistsInYear(aOptions.AppendMainCode, Year))
                {
                    //проверим, не было ли такого кода уже...
                    if (!aRecord.MainRecs.Any(x => x.Code == aOptions.AppendMainCode))
                    {
                        MainRec NewRec = new MainRec();
                        NewRec.Code = aOptions.AppendMainCode;
                        aRecord.MainRecs.Add(NewRec);
                        Recalc = true;
                    }
                }
            }
            if (aOptions.IsAutoCalc)
            {
                // The flag is copied only when it differs. Only switching it on requests a
                // recalculation; switching it off does not.
                if (aRecord.AutoCalc!=aOptions.AutoCalc)
                {
                    aRecord.AutoCalc = aOptions.AutoCalc;
                    if (aOptions.AutoCalc)
                    {
                        Recalc = true;
                    }
                }
            }
            if (Recalc)
            {
                //получим массив некорректированных данных (если есть корректирующий документ, и соответственно, массив не пуст)
                YearDocCorrections Massive = null;
                // If no cached data was supplied, null is passed to RecalcOnLoad.
                if ((aCachedData != null) && (aCachedData.Data != null))
                {
                    Massive = aCachedData.Data;
                }
                aRecord.RecalcOnLoad(false, Massive);
            }
        }

        /// <summary>
        /// Called once at the start of MassEdit. Callers of ApplyToRecord must build this data
        /// themselves and pass it in, otherwise recalculation receives null.
        /// </summary>
        public override IPfrMassEditCachedData PrepareCachedData(PfrDocContext aDocCondext, IMassEditOptions aOptions)
        {
            return new CachedData() { Data = RootRec.PrepareMassive_RecalcOnLoad(aDocCondext.Doc) };
        }
//===========================================================================================================================
        private class CachedData : IPfrMassEditCachedData
        {
            /// <summary>
            /// Uncorrected data of the document, prepared by RootRec.PrepareMassive_RecalcOnLoad
            /// and passed to RecalcOnLoad for each recalculated record.
            /// </summary>
            public Domain.QueryRecords.Pfr.YearDocCorrections Data;
        }
    }
}
